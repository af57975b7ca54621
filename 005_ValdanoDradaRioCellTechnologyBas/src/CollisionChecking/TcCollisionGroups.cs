namespace Valdano.DradaRio.Cell.TechnologyBase.CollisionChecking
{
    /// <summary>
    /// Collections of useful collision group constants
    /// </summary>
    public static class TcCollisionGroups
    {
        /// <summary>
        /// Picker group, to which set bodies belong that move with the picking kinematic
        /// </summary>
        public static int Picker => -1;

        /// <summary>
        /// No collision with other parts
        /// </summary>
        public static int NoCollisions => 0;

        /// <summary>
        /// Setup group to which collision bodies in the setup belong
        /// </summary>
        public static int Setup = 1;

        /// <summary>
        /// machine collision group to which collision bodies in the machine belong
        /// </summary>
        public static int Machine = 2;

        /// <summary>
        /// CustomMachinePart will be associated with a machine kinematic.
        /// This way a CollisionObject can be manually added to a kinematic.
        /// For example, for picking jaws.
        /// </summary>
        public static int CustomMachinePart = 3;
    }
}
