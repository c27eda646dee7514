namespace Models.Workflow._System
{
    public static class Entitys
    {
        // A row with an Id; the grid's influence binders fill the rest.
        public class identity
        {
            public int Id { get; set; }
            // Whether the request bears on the employee's attendance: its last effective attendance type is set.
            public bool Influence { get; set; }
            // The table's "Influence?" user message.
            public string? InfluenceMessage { get; set; }
        }

        public enum enTableName
        {
            OverTimeRequest = 1
        }

        public enum enApprovalResult
        {
            Accepted = 1
        }
    }
}
