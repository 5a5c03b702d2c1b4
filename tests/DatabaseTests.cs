/*
 * Integration tests that run ExamDbContext against a real SQLite file. They cover schema creation
 * over a stale table, round trips of each entity kind, and the knowledge-tree and question queries
 * over a small saved bank. xUnit builds a new instance for each test, so every test gets its own
 * temporary file, which Dispose deletes. Writes go through Save, one context per call, and every
 * read opens a fresh context, so the assertions see what reached the database rather than objects
 * a writing context still tracks. The tests run only in x64 processes.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Wellazo.Exams.DataAccess.Contexts;
using Xunit;

namespace Wellazo.Exams.DataAccess.Tests
{
    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// A random file name per instance keeps tests from sharing a database.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

        private string ConnectString => "Data Source=" + this.file + ";BinaryGUID=False";

        public void Dispose()
        {
            // File.Delete does not throw when the file was never created.
            File.Delete(this.file);
        }

        [X64Fact]
        public void OpensCreatesAndRecreatesTheDatabase()
        {
            // The file is seeded with a Questions table whose single Old column matches no entity
            // and with no record of a model, so the context has to replace the schema before its
            // insert can succeed.
            using (var connection = new SQLiteConnection(this.ConnectString))
            {
                connection.Open();
                new SQLiteCommand("CREATE TABLE Questions (Old TEXT)", connection).ExecuteNonQuery();
            }

            // This context is built over a connection object and the next one from a string, so
            // both constructors are exercised.
            using (var context = new ExamDbContext(new SQLiteConnection(this.ConnectString)))
            {
                context.Set<QuestionType>().Add(new QuestionType { Id = Guid.NewGuid(), Name = "Choice" });
                context.SaveChanges();
            }

            using (var context = new ExamDbContext(this.ConnectString))
            {
                // Initialize(true) forces initialization to run again; the Choice row asserted
                // below must survive it, so an unchanged model keeps its data.
                context.Database.Initialize(true);
                var tables = context.Database.SqlQuery<string>("SELECT name FROM sqlite_master WHERE type = 'table'").ToList();
                // Subset passes when every listed name is among the tables, and extra tables are
                // allowed; HashSet compares ordinally, so the lowercase subjects and papers must
                // match exactly.
                Assert.Subset(new HashSet<string>(tables), new HashSet<string> { "Questions", "Knowledges", "QuestionTypes", "subjects", "SetNoInfos", "PaperSolutions", "SolutionQuestionTypes", "Historys", "papers", "QuestionSets" });
                Assert.Equal("Choice", context.Set<QuestionType>().Single().Name);
            }
        }

        [X64Fact]
        public void KeepsTheQuestionBank()
        {
            var root = new Knowledge { Id = Guid.NewGuid(), Name = "Mathematics" };
            var subject = new Subject { Id = Guid.NewGuid(), Name = "Mathematics", Root = root };
            var first = new Question { Id = Guid.NewGuid(), Knowledge = root };
            var question = new Question
            {
                Id = Guid.NewGuid(), Title = "2 + 2 = ?", QuestionType = new QuestionType { Id = Guid.NewGuid(), Name = "Choice" }, Knowledge = root, Subject = subject,
                PrevQuestion = first, Note = new Note { Title = "note", Times = 2 }, SourceAttach = new byte[] { 1, 2 }, AnswerAttach = new byte[] { 3 },
            };
            // Adding only the SetNoInfo still saves the whole new graph: its question, the type,
            // the knowledge point, the subject and the previous question.
            this.Save(context => context.SetInfos.Add(new SetNoInfo { Id = Guid.NewGuid(), No = 7, Question = question }));

            using (var context = new ExamDbContext(this.ConnectString))
            {
                // The includes load the navigations read below, including the nested Subject.Root.
                var read = context.Questions.Include(o => o.QuestionType).Include(o => o.Knowledge).Include(o => o.Subject.Root).Include(o => o.PrevQuestion).Single(o => o.Id == question.Id);
                Assert.Equal(("2 + 2 = ?", "Choice", "Mathematics", first.Id, root.Id), (read.Title, read.QuestionType.Name, read.Knowledge.Name, read.PrevQuestion.Id, read.Subject.Root.Id));
                Assert.Equal(("note", 2), (read.Note.Title, read.Note.Times));
                // The raw SQL shows that Note is stored inline in the Questions row as the
                // Note_Title and Note_Times columns.
                Assert.Equal("note", context.Database.SqlQuery<string>("SELECT Note_Title FROM Questions WHERE Note_Times = 2").Single());
                Assert.Equal(new byte[] { 1, 2 }, read.SourceAttach);
                Assert.Equal(new byte[] { 3 }, read.AnswerAttach);
                Assert.Equal(question.Id, context.SetInfos.Include(o => o.Question).Single().Question.Id);
            }
        }

        [X64Fact]
        public void KeepsPaperSolutions()
        {
            var solution = new PaperSolution { Id = Guid.NewGuid(), Name = "Mid-term" };
            solution.SolutionQuestiontypes.Add(new SolutionQuestionType
            {
                Id = Guid.NewGuid(), QuestionType = new QuestionType { Id = Guid.NewGuid(), Name = "Choice" }, Subject = new Subject { Id = Guid.NewGuid(), Name = "Mathematics" },
                Order = 1, Score = 2.5f, Count = 10,
            });
            this.Save(context => context.Solutions.Add(solution));

            using (var context = new ExamDbContext(this.ConnectString))
            {
                var read = context.Solutions.Include("SolutionQuestiontypes.QuestionType").Include("SolutionQuestiontypes.Subject").Single();
                var type = Assert.Single(read.SolutionQuestiontypes);
                // A Score of 2.5f checks that a fractional float survives the round trip.
                Assert.Equal(("Mid-term", "Choice", "Mathematics", 1, 2.5f, 10), (read.Name, type.QuestionType.Name, type.Subject.Name, type.Order, type.Score, type.Count));
            }
        }

        [X64Fact]
        public void RecordsExamHistory()
        {
            this.Save(context => context.ExamHistory.Add(new ExamHistory { Id = Guid.NewGuid(), SetNo = 3, LastScore = 80, LastExamTime = new DateTime(2026, 12, 1) }));

            using (var context = new ExamDbContext(this.ConnectString))
            {
                var read = context.ExamHistory.Single();
                Assert.Equal((3, 80, new DateTime(2026, 12, 1)), (read.SetNo, read.LastScore, read.LastExamTime));
            }
        }

        [X64Fact]
        public void KeepsPapersAndQuestionSets()
        {
            // Two separate saves, so each entity kind is written by its own context.
            this.Save(context => context.Set<Paper>().Add(new Paper { Id = Guid.NewGuid(), PaperDefine = "<paper />" }));
            this.Save(context => context.Set<QuestionSet>().Add(new QuestionSet { Id = Guid.NewGuid(), QuestionIds = "a,b" }));

            using (var context = new ExamDbContext(this.ConnectString))
            {
                Assert.Equal("<paper />", context.Set<Paper>().Single().PaperDefine);
                Assert.Equal("a,b", context.Set<QuestionSet>().Single().QuestionIds);
            }
        }

        [X64Fact]
        public void BuildsTheKnowledgeTreeOfASolution()
        {
            // SaveBank's solution has three entries that share one subject; the Physics solution
            // adds a second subject and root to the same database.
            var solution = this.SaveBank();
            var physics = new PaperSolution { Id = Guid.NewGuid() };
            physics.SolutionQuestiontypes.Add(new SolutionQuestionType
            {
                Id = Guid.NewGuid(), QuestionType = new QuestionType { Id = Guid.NewGuid() },
                Subject = new Subject { Id = Guid.NewGuid(), Name = "Physics", Root = new Knowledge { Id = Guid.NewGuid(), Name = "Physics" } },
            });
            this.Save(context => context.Solutions.Add(physics));
            using (var context = new ExamDbContext(this.ConnectString))
            {
                var read = context.Solutions.Include("SolutionQuestiontypes.QuestionType").Include("SolutionQuestiontypes.Subject").Single(o => o.Id == solution.Id);
                // There is one tree, not three, because entries are grouped by subject, and the
                // Physics subject, which belongs to another solution, stays out.
                var tree = Assert.Single(Knowledge.KnowledgeTree(context, read));
                var root = tree.Value.Root;
                Assert.Equal(("Mathematics", "Mathematics"), (tree.Key.Name, root.Value.Name));
                Assert.Equal(new[] { "Algebra", "Geometry" }, root.Children.Select(o => o.Value.Name).OrderBy(o => o));
                var algebra = root.Children.Single(o => o.Value.Name == "Algebra");
                var equations = Assert.Single(algebra.Children);
                Assert.Equal("Equations", equations.Value.Name);
                Assert.Empty(equations.Children);

                // The expected counts leave out the operation-type question under Algebra, and the
                // Equations question, extracted twice, counts as excised once.
                Assert.Equal((1, 1, 0), (algebra.Value.Count, algebra.Value.ExcisedCount, algebra.Value.ErrorCount));
                Assert.Equal((1, 1, 1), (equations.Value.Count, equations.Value.ExcisedCount, equations.Value.ErrorCount));
                // The root totals are Algebra 1 + Equations 1 + Geometry 1 + root 0 = 3 questions,
                // excised 1 + 1 + 0 = 2, and errors 0 + 1 + 0 = 1.
                Assert.Equal((3, 2, 1), (root.Value.TotalCount, root.Value.TotalExcisedCount, root.Value.TotalErrorCount));
            }

            using (var context = new ExamDbContext(this.ConnectString))
            {
                // The Physics solution yields a tree rooted at its own subject's point.
                var read = context.Solutions.Include("SolutionQuestiontypes.QuestionType").Include("SolutionQuestiontypes.Subject").Single(o => o.Id == physics.Id);
                var tree = Assert.Single(Knowledge.KnowledgeTree(context, read));
                Assert.Equal(("Physics", "Physics"), (tree.Key.Name, tree.Value.Root.Value.Name));
            }
        }

        [X64Fact]
        public void GetsTheQuestionsUnderAKnowledgePoint()
        {
            this.SaveBank();
            using (var context = new ExamDbContext(this.ConnectString))
            {
                // ToList before Single makes the name match run in memory rather than in SQL.
                var algebra = context.Set<Knowledge>().ToList().Single(o => o.Name == "Algebra");
                var titles = algebra.GetQuestion(context, new List<Knowledge> { algebra }).Select(o => o.Title).OrderBy(o => o);
                // Algebra's result includes the Equations question below it and its own
                // operation-type question, but not Geometry's; sorting makes the check independent
                // of query order.
                Assert.Equal(new[] { "x + 1 = 2", "x = ?", "x? (operation)" }, titles);
            }
        }

        /// <summary>
        /// Each call uses its own context and disposes it after SaveChanges.
        /// </summary>
        private void Save(Action<ExamDbContext> add)
        {
            using (var context = new ExamDbContext(this.ConnectString))
            {
                add(context);
                context.SaveChanges();
            }
        }

        // Mathematics > Algebra > Equations, and Geometry; a choice, a judge and an operation question type of one subject.
        private PaperSolution SaveBank()
        {
            var root = new Knowledge { Id = Guid.NewGuid(), Name = "Mathematics" };
            var algebra = new Knowledge { Id = Guid.NewGuid(), Name = "Algebra", Parent = root };
            var equations = new Knowledge { Id = Guid.NewGuid(), Name = "Equations", Parent = algebra };
            var geometry = new Knowledge { Id = Guid.NewGuid(), Name = "Geometry", Parent = root };
            var subject = new Subject { Id = Guid.NewGuid(), Name = "Mathematics", Root = root };
            var choice = new QuestionType { Id = Guid.NewGuid() };
            var judge = new QuestionType { Id = Guid.NewGuid() };
            var operation = new QuestionType { Id = Guid.NewGuid(), IsOperationType = true };
            var solution = new PaperSolution { Id = Guid.NewGuid() };
            foreach (var type in new[] { choice, judge, operation })
            {
                solution.SolutionQuestiontypes.Add(new SolutionQuestionType { Id = Guid.NewGuid(), QuestionType = type, Subject = subject });
            }

            // Everything is saved in one context, so the shared knowledge points and types are
            // inserted once.
            this.Save(context =>
            {
                context.Solutions.Add(solution);
                // These questions give the tree its counts: Algebra has a choice and an operation
                // question, Equations a judge question extracted twice with one error, and
                // Geometry an unextracted choice question.
                context.Questions.Add(new Question { Id = Guid.NewGuid(), Title = "x = ?", QuestionType = choice, Knowledge = algebra, ExtractionTimes = 1 });
                context.Questions.Add(new Question { Id = Guid.NewGuid(), Title = "x + 1 = 2", QuestionType = judge, Knowledge = equations, ExtractionTimes = 2, ErrorTimes = 1 });
                context.Questions.Add(new Question { Id = Guid.NewGuid(), Title = "x? (operation)", QuestionType = operation, Knowledge = algebra, ExtractionTimes = 1, ErrorTimes = 1 });
                context.Questions.Add(new Question { Id = Guid.NewGuid(), Title = "angle?", QuestionType = choice, Knowledge = geometry });
            });
            return solution;
        }
    }
}
