/*
 * Describes an exam-history entity mapped to the Historys table and derived from BaseObject over
 * Guid. It holds a set number, attempt count, last attempt time, total and last scores, and a
 * virtual-exam flag.
 */
namespace Wellazo.Exams.DataAccess
{
    using Wellazo.Data.Entity.Core;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Core.Objects.DataClasses;

    [Table("Historys")]
    public class ExamHistory : BaseObject<Guid>
    {
        public int SetNo { get; set; }
        public int ExamTimes { get; set; }
        public DateTime LastExamTime { get; set; }
        public int TotalScore { get; set; }
        public int LastScore { get; set; }        
        public bool VirtualExam { get; set; }
    }
}
