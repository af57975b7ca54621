/*
 * Value type holding the symbols of a unit system with value equality over all eight members. The
 * == and != operators and Equals(object) defer to the typed Equals, and GetHashCode combines the
 * same members, so equal values hash alike.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase
{
	public struct TcUnitSymbols
	{
		public string Length { get; set; }
		public string Weight { get; set; }
		public string Time { get; set; }
		public TeUnitSystem UnitSystem { get; set; }
		public string Velocity { get; set; }
		public string AngleVelocity { get; set; }
		public string Angle { get; set; }
		public string Force { get; set; }

		public static bool operator ==(TcUnitSymbols a, TcUnitSymbols b) => a.Equals(b);
		public static bool operator !=(TcUnitSymbols a, TcUnitSymbols b) => !(a == b);

		/// <summary>
		/// Compares every symbol and the unit system.
		/// </summary>
		public bool Equals(TcUnitSymbols other)
		{
			// string.Equals here is ordinal and null-safe: two null symbols are equal, while null
			// and empty are not.
			return string.Equals(Length, other.Length) && string.Equals(Weight, other.Weight) && string.Equals(Time, other.Time) && string.Equals(Velocity, other.Velocity) && string.Equals(AngleVelocity, other.AngleVelocity) && string.Equals(Angle, other.Angle) && string.Equals(Force, other.Force) && UnitSystem.Equals(other.UnitSystem);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// Null strings hash as 0. Each step multiplies by 397 and XORs the next member,
				// and unchecked lets overflow wrap instead of throwing.
				var hashCode = (Length != null ? Length.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (Weight != null ? Weight.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (Time != null ? Time.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (Velocity != null ? Velocity.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (AngleVelocity != null ? AngleVelocity.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (Angle != null ? Angle.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (Force != null ? Force.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (UnitSystem.GetHashCode());
				return hashCode;
			}
		}

		public override bool Equals(object obj)
		{
			// Only a boxed TcUnitSymbols can be equal; null or any other type gives false.
			if (obj == null) return false;
			return obj is TcUnitSymbols && Equals((TcUnitSymbols) obj);
		}
	}
}
