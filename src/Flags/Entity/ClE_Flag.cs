/*
 * Plain data holder for one flag of a group, with settable properties only and no logic or
 * validation.
 */
namespace elmeTia.Dictionary.Flags.Entity
{
    /// <summary>
    /// Flaga z grupy flag.
    /// </summary>
    public class ClE_Flag
    {
        public int Id { get; set; }
        public int Number { get; set; }
        public string Title { get; set; }
        public int GroupId { get; set; }
        public bool Default { get; set; }
        public string Comment { get; set; }
    }
}
