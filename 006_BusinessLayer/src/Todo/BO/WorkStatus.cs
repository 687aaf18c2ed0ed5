// File: BusinessLayer.Entity/Todo/BO/WorkStatus.cs

namespace BusinessLayer.Todo.BO
{
    /// <summary>
    /// Daily work progress status.
    ///
    ///     0 = Pending   (default, no update yet)
    ///     1 = Done
    ///     2 = Not Done
    /// </summary>
    public enum WorkStatus
    {
        /// <summary>
        /// Zero is the default value of the enum, so an unset status reads as Pending.
        /// </summary>
        Pending = 0,
        /// <summary>
        /// The numeric values are explicit, so reordering members does not change stored numbers.
        /// </summary>
        Done = 1,
        NotDone = 2
    }
}
