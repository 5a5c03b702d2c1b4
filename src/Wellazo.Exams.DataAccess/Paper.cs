/*
 * Entity mapped to the "papers" table, holding a paper's definition string, its creation time and
 * a count, on a BaseObject<Guid> base.
 */
using System;
using Wellazo.Data.Entity.Core;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Wellazo.Exams.DataAccess
{
    [Table("papers")]
    public class Paper : BaseObject<Guid>
    {
        public string PaperDefine { set; get; }
        public DateTime Create { set; get; }
        public int UserTimes { set; get; }
    }
}
