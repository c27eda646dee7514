-- The teacher attendance schedule, a row a day, by AttendanceId. A @CaseType of 0 takes every case type;
-- the base predicate takes every schedule, or, when false, only those with no request type.
;DECLARE @CaseType INT = 0;
SELECT [Schedule].[AttendanceId], [Schedule].[DayDate], [Schedule].[FromTime], [Schedule].[ToTime], [Schedule].[RequestType]
FROM [HR_TeacherAttendanceSchedule] [Schedule]
WHERE (@CaseType = (0) OR [Schedule].[RequestType] = @CaseType)
    AND (1 = 1 --AND ([Schedule].RequestType  > 0 AND [Schedule].RequestType <> 4)
        OR [Schedule].[RequestType] = 0)
