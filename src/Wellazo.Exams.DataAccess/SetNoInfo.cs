/*
 * Stores a set number and order for one question in the SetNoInfos table.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Wellazo.Data.Entity.Core;

namespace Wellazo.Exams.DataAccess
{
    [Table("SetNoInfos")]
    public class SetNoInfo : BaseObject<Guid>
    {
        public int No { get; set; }

        public int Order { get; set; }

        /// <summary>
        /// Not virtual, so it is not lazy-loaded and must be included in the query.
        /// </summary>
        public Question Question { get; set; }
    }
}
