namespace EvteVik
{
    /// <summary>
    /// One finding: which table (Entity), which record (Id), which field and value, an error code
    /// such as MISSING_REQUIRED_VALUE or INVALID_VALUE, and a readable message.
    /// </summary>
    public class ValidationError
    {
        public string Entity { get; set; }
        public string Id { get; set; }
        public string Field { get; set; }
        public string Value { get; set; }
        public string Code { get; set; }
        public string Message { get; set; }

        public override string ToString()
        {
            return Entity + " " + Id + " " + Field + ": " + Code + " - " + Message;
        }
    }
}
