namespace elmeTia.Translation.Entity
{
    /// <summary>
    /// Tłumaczenie nazwy obiektu (np. wartości słownika) na jeden język. Językiem jest wartość
    /// słownika typu Language.
    /// </summary>
    public class ClE_Translation
    {
        public ClE_Translation()
        {
            Symbol = string.Empty;
            Language = string.Empty;
            Name = string.Empty;
        }

        public int Id { get; set; }
        public int ObjectId { get; set; }
        public string Symbol { get; set; }
        public int LanguageId { get; set; }
        public string Language { get; set; }
        public string Name { get; set; }
    }
}
