/*
 * Title, content, creation time and count that [ComplexType] stores as columns of the entity
 * holding it, not in a table of its own.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Wellazo.Data.Entity.Core;

namespace Wellazo.Exams.DataAccess
{
    [ComplexType]
    public class Note
    {
        public string Title { set; get; }
        public string Content { set; get; }
        public DateTime CreateDate { set; get; }
        public int Times { set; get; }
        public Note()
        {

        }

    }
}
