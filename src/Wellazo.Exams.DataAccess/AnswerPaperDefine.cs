/*
 * Declares an empty class whose only constructor takes no arguments and calls the base
 * constructor, adding no state or behaviour.
 */
namespace Wellazo.Exams.DataAccess
{
    using Wellazo.Data.Entity.Core;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Core.Objects.DataClasses;

    public class AnswerPaperDefine
    {
        public AnswerPaperDefine() :base()
        {
        }
    }
}
