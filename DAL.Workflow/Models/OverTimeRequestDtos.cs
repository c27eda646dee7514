/*
 * The shapes that the overtime service hands out: grid rows, which take Id and the influence
 * fields from identity, and a single-request view model. SearchList fills the plain columns of a
 * grid row. The tests show the user-relation flags, LastEffectiveType and the schedule being set
 * per row for the grid.
 */
using System;
using System.Collections.Generic;
using SST.ExtensionMethods.Paging;
using static Models.Workflow._System.Entitys;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class OverTimeRequestGridDto : identity
    {
        public int ReasonId { get; set; }
        public int AttendanceId { get; set; }
        public int? CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public string? ReasonName { get; set; }
        public string? EmployeeName { get; set; }
        /// <summary>
        /// In the tests this is true for Omar's request when his manager Sara is signed in.
        /// </summary>
        public bool CurrentUserIsManager { get; set; }
        public bool CurrentUserIsEmployee { get; set; }
        /// <summary>
        /// Null when the request has no effective attendance type; Influence is false then.
        /// </summary>
        public int? LastEffectiveType { get; set; }
        /// <summary>
        /// The schedule rows whose attendance matches the request's; an empty list, not null, when
        /// none match.
        /// </summary>
        public List<IDictionary<string, object>>? TeacherAttendanceSchedule { get; set; }
    }

    public class OverTimeRequestViewModel
    {
        public int Id { get; set; }
        public int ReasonId { get; set; }
        public string? ReasonName { get; set; }
        public int AttendanceId { get; set; }
        public string? EmployeeName { get; set; }
        public int? CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
    }
}

namespace Models.Workflow.RequestSearch
{
    /// <summary>
    /// GetList with no employee id returns an empty page.
    /// </summary>
    public class RequestSearchDto : PagingOptions
    {
        // The employee id that the signed-in user's SSO sign-in carries.
        public int? CurrentWinosSSOUserEmployeeID { get; set; }
    }
}
