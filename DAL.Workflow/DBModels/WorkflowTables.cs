/*
 * Entity classes that WorkflowContext maps. An overtime request points to a reason and an
 * attendance row. The attendance row points to an employee, and the employee may point to a
 * manager. Queries walk these chains; the manager check, for example, follows
 * Attendance.Employee.Manager.RelatedUserId to compare with the signed-in user's id.
 */
using System;

namespace DAL.Workflow.DBModels
{
    public class WF_OverTimeRequest
    {
        public int Id { get; set; }
        public int ReasonId { get; set; }
        public WF_Reasons Reason { get; set; } = null!;
        public int AttendanceId { get; set; }
        public HR_Attendance Attendance { get; set; } = null!;
        // The AD_Users id of the user who made the request.
        public int? CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        /// <summary>
        /// SearchList lists only the rows where this is true.
        /// </summary>
        public bool IsActive { get; set; }
    }

    public class HR_Attendance
    {
        public int Id { get; set; }
        public int EmployeeId { get; set; }
        public Edu_Employee Employee { get; set; } = null!;
        public int? CreatedBy { get; set; }
    }

    public class Edu_Employee
    {
        public int Id { get; set; }
        // The AD_Users id that the employee signs in with.
        public int? RelatedUserId { get; set; }
        public string? ArabicName { get; set; }
        /// <summary>
        /// Null for an employee without a manager, like the boss in the tests' seed data.
        /// </summary>
        public int? ManagerId { get; set; }
        public Edu_Employee? Manager { get; set; }
    }

    public class WF_Reasons
    {
        public int Id { get; set; }
        public string? ReasonArabicName { get; set; }
    }

    public class AD_Users
    {
        public int Id { get; set; }
        public string? SSOUserName { get; set; }
    }
}
