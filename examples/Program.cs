/*
 * Saves a small question bank and a two-entry paper solution in one context with a single
 * SaveChanges, then reads them back through a second context on the same SQLite file. It prints
 * each subject's knowledge tree from Knowledge.KnowledgeTree, with Print recursing down the
 * children, and then lists the questions GetQuestion returns for the Algebra point.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Wellazo.Collections.Trees;
using Wellazo.Exams.DataAccess.Contexts;

namespace Wellazo.Exams.DataAccess.Example
{
    /// <summary>
    /// A caller's part: saves a small question bank into the database file given as the argument, then reads
    /// back the knowledge tree of its paper solution and the questions under one knowledge point.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // args[0] is the database file path, and it throws IndexOutOfRangeException when no
            // argument is given; BinaryGUID=False makes System.Data.SQLite store Guid values as
            // text rather than binary blobs.
            var connectString = "Data Source=" + args[0] + ";BinaryGUID=False";
            var solution = new PaperSolution { Id = Guid.NewGuid(), Name = "Mid-term", ExamTimeSpan = 90 };
            // solution and algebra are declared outside the first using block because their Ids
            // select the same rows again in the second context.
            var algebra = new Knowledge { Id = Guid.NewGuid(), Name = "Algebra" };
            using (var context = new ExamDbContext(connectString))
            {
                var root = new Knowledge { Id = Guid.NewGuid(), Name = "Mathematics" };
                algebra.Parent = root;
                var equations = new Knowledge { Id = Guid.NewGuid(), Name = "Equations", Parent = algebra };
                var geometry = new Knowledge { Id = Guid.NewGuid(), Name = "Geometry", Parent = root };
                var subject = new Subject { Id = Guid.NewGuid(), Name = "Mathematics", Root = root };
                var choice = new QuestionType { Id = Guid.NewGuid(), Name = "Choice" };
                var operation = new QuestionType { Id = Guid.NewGuid(), Name = "Operation", IsOperationType = true };
                // Adding a question also adds every new entity it reaches, so the knowledge
                // points, subject and types need no Add of their own; root comes in through
                // Algebra's Parent and the subject's Root, and Geometry only through the fourth
                // question.
                context.Questions.Add(new Question { Id = Guid.NewGuid(), Title = "x + 1 = 3, x = ?", QuestionType = choice, Knowledge = algebra, Subject = subject, ExtractionTimes = 1 });
                context.Questions.Add(new Question { Id = Guid.NewGuid(), Title = "2x = 4, x = ?", QuestionType = choice, Knowledge = equations, Subject = subject, ExtractionTimes = 2, ErrorTimes = 1 });
                context.Questions.Add(new Question { Id = Guid.NewGuid(), Title = "Plot y = x", QuestionType = operation, Knowledge = equations, Subject = subject });
                context.Questions.Add(new Question { Id = Guid.NewGuid(), Title = "Angles of a triangle?", QuestionType = choice, Knowledge = geometry, Subject = subject });
                // The entries reuse the same type instances as the questions, so each type is
                // inserted once.
                solution.SolutionQuestiontypes.Add(new SolutionQuestionType { Id = Guid.NewGuid(), QuestionType = choice, Subject = subject, Order = 1, Score = 2, Count = 3 });
                solution.SolutionQuestiontypes.Add(new SolutionQuestionType { Id = Guid.NewGuid(), QuestionType = operation, Subject = subject, Order = 2, Score = 10, Count = 1 });
                context.Solutions.Add(solution);
                context.SaveChanges();
            }

            using (var context = new ExamDbContext(connectString))
            {
                // The string paths load each entry's question type and subject together with the
                // solution.
                var read = context.Solutions.Include("SolutionQuestiontypes.QuestionType").Include("SolutionQuestiontypes.Subject").Single(o => o.Id == solution.Id);
                foreach (var tree in Knowledge.KnowledgeTree(context, read))
                {
                    Console.WriteLine("Subject " + tree.Key.Name);
                    // Print starts at depth 1, so the root is indented two spaces and each level
                    // below it two more.
                    Print(tree.Value.Root, 1);
                }

                var point = context.Set<Knowledge>().Single(o => o.Id == algebra.Id);
                Console.WriteLine("Questions under " + point.Name + ":");
                // Going by the tests, the result holds the questions of Algebra and of the points
                // beneath it, but not Geometry's.
                foreach (var question in point.GetQuestion(context, new List<Knowledge> { point }))
                {
                    Console.WriteLine("  " + question.Title);
                }
            }
        }

        private static void Print(TreeNode<Knowledge> node, int depth)
        {
            var knowledge = node.Value;
            // Each line shows the point's own counts, then the Total values, which also take in
            // every point beneath it.
            Console.WriteLine(new string(' ', 2 * depth) + knowledge.Name + ": count " + knowledge.Count + ", excised " + knowledge.ExcisedCount + ", errors " + knowledge.ErrorCount
                + "; total " + knowledge.TotalCount + ", excised " + knowledge.TotalExcisedCount + ", errors " + knowledge.TotalErrorCount);
            foreach (var child in node.Children)
            {
                Print(child, depth + 1);
            }
        }
    }
}
