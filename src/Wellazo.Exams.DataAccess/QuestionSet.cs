/*
 * Maps a numbered set to the QuestionSets table, keeping its member question IDs together in one
 * string column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Wellazo.Data.Entity.Core;

namespace Wellazo.Exams.DataAccess
{
    [Table("QuestionSets")]
    public class QuestionSet: BaseObject<Guid>
    {
        public string QuestionIds { get; set; }
        public int SetNo { get; set; }
    }
}
