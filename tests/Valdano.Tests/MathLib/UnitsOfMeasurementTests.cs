/*
 * Tests for the units of measurement library. Extension methods such as mm() or Celsius() wrap a
 * double as a quantity in a unit, ScaleTo and ToDefault convert it, and operators add, scale and
 * compare quantities across units. Further tests look up units by symbol and cover intervals of
 * quantities, which can be built from the plain numeric Interval of the Analysis namespace. They
 * also cover that numeric Interval directly and Spec.Weigh.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Valdano.MathLib.Logic;
using Valdano.MathLib.UnitsOfMeasurement;
using Valdano.MathLib.UnitsOfMeasurement.Facilities;
using Xunit;
using AnalysisInterval = Valdano.MathLib.Analysis.Interval;

namespace Valdano.Tests.MathLib
{
    public class UnitsOfMeasurementTests
    {
        [Fact]
        public void NumbersWithUnitsConvertToOtherUnits()
        {
            // The third argument is the number of decimal places that must agree when comparing
            // doubles.
            Assert.Equal(0.0025, 2.5.mm().ScaleTo(Length.Meter).Value, 12);
            // (212 − 32) × 5 / 9 = 100.
            Assert.Equal(100, 212.0.Fahrenheit().ScaleTo(Temperature.Celsius).Value, 9);
            // The default temperature unit gives 273.15 for 0 °C, so it counts in kelvin.
            Assert.Equal(273.15, 0.0.Celsius().ToDefault().Value, 9);
            // 1 m is 100 cm, so 1 m² is 100 × 100 = 10000 cm².
            Assert.Equal(1, 10000.0.cm2().ScaleTo(Area.SquareMeter).Value, 9);
            Assert.Equal(TimeSpan.FromMinutes(1.5), 90.0.s().ToTimespan());
            Assert.Equal(2.5, TimeSpan.FromMinutes(2.5).AsTime().ScaleTo(Time.Minute).Value, 9);
        }

        [Fact]
        public void ArithmeticAndComparisonWorkAcrossUnits()
        {
            // 50 cm + 500 mm is exactly 1 m, so the sum compares equal to 1.0.m().
            var sum = 50.0.cm() + 500.0.mm();

            Assert.True(sum == 1.0.m());
            Assert.True(1.0.km() > 999.0.m());
            Assert.True(1.0.mm() <= 0.1.cm());
            // (2 m − 0.5 m) × 2 = 3 m, which differs from 3.5 m.
            Assert.True((2.0.m() - 50.0.cm()) * 2 != 3.5.m());
            // 3 m / 2 is 1500 mm, which lies within 2 mm of 1501 mm.
            Assert.True((3.0.m() / 2).EqualsApproximately(1501.0.mm(), 2.0.mm()));
        }

        [Fact]
        public void UnitsAreFoundByNameCaseSensitively()
        {
            Assert.Equal(0.001, Dimension<Length>.FromString("mm").ToDefault(1), 12);
            // Symbols are matched case-sensitively, so "Mm" is the mega prefix (10⁶ m) and not
            // millimetres.
            Assert.Equal(1e6, Dimension<Length>.FromString("Mm").ToDefault(1), 6);
            Assert.Equal(1e5, Dimension<Pressure>.FromString("bar").ToDefault(1), 6);
            Assert.Throws<KeyNotFoundException>(() => Dimension<Length>.FromString("lightyear"));
        }

        [Fact]
        public void IntervalsOfMeasurementsCombineAndSerialize()
        {
            // a spans 0 to 10 mm and b spans 5 to 20 mm, so their union is 0 to 20 mm and their
            // intersection 5 to 10 mm, which is 5 mm long.
            var a = new Interval<Length>(new AnalysisInterval(0, 10), Length.Millimeter);
            var b = new Interval<Length>(0.5.cm(), 2.0.cm());

            Assert.True(a.Union(b) == new Interval<Length>(0.0.mm(), 20.0.mm()));
            Assert.True(a.Intersect(b).Length == 5.0.mm());
            Assert.Equal("[0mm|10mm]", a.ToString());
            Assert.True(a.IsSatisfied(i => i.Contains(3.0.mm())));

            var sorted = new List<Interval<Length>> { new Interval<Length>(10.0.mm(), 50.0.mm()), new Interval<Length>(10.0.mm(), 30.0.mm()) };
            // Both intervals start at 10 mm, so the ordering falls back to the end and the one
            // ending at 30 mm comes first.
            sorted.Sort();
            Assert.True(sorted[0].End == 30.0.mm());

            var serializer = new XmlSerializer(typeof(Interval<Length>));
            var writer = new StringWriter();
            serializer.Serialize(writer, a);
            // The round trip through XmlSerializer must keep both the bounds and the unit, as the
            // text and the equality check show.
            var read = (Interval<Length>)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Equal("[0mm|10mm]", read.ToString());
            Assert.True(read == a);
        }

        [Fact]
        public void AnalysisIntervalsUniteIntersectAndComplement()
        {
            var range = new AnalysisInterval(0, 1);

            Assert.Equal(new AnalysisInterval(0, 2), range.Union(new AnalysisInterval(0.5, 2)));
            Assert.Equal(new AnalysisInterval(0.5, 1), range.Intersect(new AnalysisInterval(0.5, 2)));
            // The holes are given out of order; the result is the parts of [0, 1] outside them, in
            // ascending order.
            Assert.Equal(
                new[] { new AnalysisInterval(0, 0.1), new AnalysisInterval(0.2, 0.3), new AnalysisInterval(0.4, 1) },
                range.ComplementsOf(new[] { new AnalysisInterval(0.3, 0.4), new AnalysisInterval(0.1, 0.2) }));
            // A hole that lies entirely outside the range leaves the whole range as the only
            // complement.
            Assert.Equal(new[] { range }, range.ComplementsOf(new[] { new AnalysisInterval(2, 3) }));
            // [0, 1] and [0.5, 3] overlap and merge into [0, 3], while [5, 6] stays separate; the
            // result is sorted by start.
            Assert.Equal(
                new[] { new AnalysisInterval(0, 3), new AnalysisInterval(5, 6) },
                AnalysisInterval.Union(new[] { new AnalysisInterval(0, 1), new AnalysisInterval(5, 6), new AnalysisInterval(0.5, 3) }));
        }

        [Fact]
        public void SpecWeighsOnlySatisfiedExpressions()
        {
            // Weigh returns the weight 5 when the expression holds for the value and 0 otherwise:
            // 3 > 2 gives 5, and 1 > 2 gives 0.
            Assert.Equal(5, Spec.Weigh(5, (int x) => x > 2, 3));
            Assert.Equal(0, Spec.Weigh(5, (int x) => x > 2, 1));
        }
    }
}
