/*
 * Checks in memory that the Total counts sum a point and all of its descendants, and that Subject
 * comes from the nearest ancestor that has one.
 */
using Xunit;

namespace Wellazo.Exams.DataAccess.Tests
{
    public class KnowledgeTests
    {
        [Fact]
        public void TotalsAddUpTheSubtreeAndSubjectFallsBackToTheParents()
        {
            var subject = new Subject { Name = "Mathematics" };
            var root = new Knowledge { Subject = subject, Count = 1, ExcisedCount = 1 };
            var child = new Knowledge { Parent = root, Count = 2, ErrorCount = 1 };
            var grandchild = new Knowledge { Parent = child, Count = 4, ExcisedCount = 3, ErrorCount = 2 };
            root.Children.Add(child);
            child.Children.Add(grandchild);

            // For root, 1+2+4 = 7 counted, 1+0+3 = 4 excised and 0+1+2 = 3 errors.
            Assert.Equal((7, 4, 3), (root.TotalCount, root.TotalExcisedCount, root.TotalErrorCount));
            Assert.Equal((6, 3, 3), (child.TotalCount, child.TotalExcisedCount, child.TotalErrorCount));
            Assert.Same(subject, grandchild.Subject);
            Assert.Null(new Knowledge().Subject);
        }
    }
}
