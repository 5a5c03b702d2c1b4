/*
 * Holds a subject's name, OldCode, order and root knowledge node, stored in the lowercase table
 * subjects.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Wellazo.Data.Entity.Core;

namespace Wellazo.Exams.DataAccess
{
    [Table("subjects")]
    public class Subject : BaseObject<Guid>
    {
        public string Name { get; set; }

        public string OldCode { get; set; }

        /// <summary>
        /// Not stored, so it is null after a load until code sets it.
        /// </summary>
        [NotMapped]
        public string DatabaseName { get; set; }

        public Knowledge Root { get; set; }

        public int Order { get; set; }
    }
}
