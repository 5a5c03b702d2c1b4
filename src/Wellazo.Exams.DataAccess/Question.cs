/*
 * Describes an exam question stored in the Questions table with a Guid key, holding its text,
 * answer, byte-array attachments, position within a numbered set and usage counters, plus unmapped
 * fields that carry per-attempt state such as the student's answer and display number.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Wellazo.Data.Entity.Core;

namespace Wellazo.Exams.DataAccess
{
    [Table("Questions")]
    public class Question: BaseObject<Guid>
    {
        public string Title { get; set; }
        public QuestionType QuestionType { get; set; }
        public Knowledge Knowledge { get; set; }
        public string SourceNo { get; set; }
        public string Answer { get; set; }
        public byte[] SourceAttach { get; set; }
        public int SetNo { get; set; }
        public int OrderInSet { get; set; }

        public string Comment { get; set; }
        public byte[] AnswerAttach{ get; set; }

        public Question PrevQuestion { get; set; }
       
        public int ExtractionTimes { get; set; }
        public int ErrorTimes { get; set; }
        public int Difficulty { get; set; }
        public Subject Subject { get; set; }
        public bool Collected { get; set; }
        public Note Note { get; set; }
        public string Demo { get; set; }
        public DateTime LastDateTime { get; set; }
        public string Analyse { get; set; }

        /// <summary>
        /// Properties marked NotMapped get no column, so their values are lost whenever the entity
        /// is reloaded; Score and GradeScore sit between them but are persisted.
        /// </summary>
        [NotMapped]
        public int QuestionNo { get; set; }
        public decimal Score { get; set; }
        public decimal GradeScore { get; set; }
        [NotMapped]
        public string ErrorMessage { get; set; }
        [NotMapped]
        public string StudentAnswer { get; set; }
        [NotMapped]
        public bool IsDone { get; set; }
        [NotMapped]
        public bool IsMarked { get; set; }
        [NotMapped]
        public string[] FileNames { get; set; }

        /// <summary>
        /// Starts each question with a non-null Note and with the done and marked flags cleared.
        /// </summary>
        public  Question()
        {
            Note = new Note();
            IsDone = false;
            IsMarked = false;
        }
    }
}
