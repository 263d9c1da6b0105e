using System;
using System.Data.SQLite;
using System.IO;
using System.Text;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Enums;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Registry;
using Xunit;

namespace Email.Tests.Bayesian
{
    public class BayesianFilterTests
    {
        // Words of this run only, so the store's earlier contents don't change the scores.
        private readonly string _run = Guid.NewGuid().ToString("N").Substring(0, 8);

        static BayesianFilterTests()
        {
            // As a new installation: the SQLite store from Bayesian.sql, copied into Bayesian.edb.
            string db = Path.Combine(ProductInformation.GetPath(ProductTypeEnum.Officer, AlbeNixPathEnum.Data), "Bayesian.db");
            if (!File.Exists(db))
                using (SQLiteConnection c = new SQLiteConnection("Data Source=" + db))
                {
                    c.Open();
                    new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Bayesian.sql")), c).ExecuteNonQuery();
                }
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "BayesianConnectionString", "Data Source=" + db);
            TokenManager tokens = new TokenManager();
            if (tokens.LoadData() == 0)
                tokens.MigrateToEsent();
        }

        private static byte[] Mail(string subject, string body)
        {
            return Encoding.ASCII.GetBytes("From: a@example.org\r\nTo: b@example.org\r\nSubject: " + subject +
                "\r\nContent-Type: text/plain; charset=us-ascii\r\n\r\n" + body + "\r\n");
        }

        private static void Counters(string token, out long ham, out long spam)
        {
            using (IDataSession ds = CommonData.CachedData.DataSession)
                CommonData.CachedData.GetTokenCounters(ds, token, CommonData.CachedData.GetLanguageForCharset(ds, null), out ham, out spam);
        }

        [Fact]
        public void LearnedWordsScoreTheSideTheyWereLearnedOn()
        {
            Learner learner = new Learner();
            for (int i = 0; i < 2; i++)
            {
                Assert.True(learner.LearnSync(Mail("offer" + _run, "cheap" + _run + " pills" + _run), (int)LearningType.SPAM));
                Assert.True(learner.LearnSync(Mail("minutes" + _run, "project" + _run + " agenda" + _run), (int)LearningType.HAM));
            }

            Analyzer analyzer = new Analyzer();
            Assert.True(analyzer.AnalyzeSync(Mail("offer" + _run, "cheap" + _run)) >= 0.9);
            Assert.True(analyzer.AnalyzeSync(Mail("minutes" + _run, "agenda" + _run)) <= 0.1);
        }

        [Fact]
        public void LearningCountsEachTokenPerSideAndSubjectWordsApart()
        {
            Learner learner = new Learner();
            learner.LearnSync(Mail("word" + _run, "word" + _run), (int)LearningType.SPAM);
            learner.LearnSync(Mail("word" + _run, "word" + _run), (int)LearningType.SPAM);
            learner.LearnSync(Mail("other", "word" + _run), (int)LearningType.HAM);

            long ham, spam;
            Counters("S:word" + _run, out ham, out spam);
            Assert.Equal(new long[] { 0, 2 }, new[] { ham, spam });
            Counters("word" + _run, out ham, out spam);
            Assert.Equal(new long[] { 1, 2 }, new[] { ham, spam });
            Counters("never" + _run, out ham, out spam);
            Assert.Equal(new long[] { 0, 0 }, new[] { ham, spam });
        }

        [Fact]
        public void MigrationThatFailsReturnsFalse()
        {
            // A progress file that can't be read stops the move before any table is copied.
            string progress = Path.Combine(ProductInformation.GetPath(ProductTypeEnum.Officer, AlbeNixPathEnum.Data), "Bayesian_Migrate.dat");
            byte[] kept = File.Exists(progress) ? File.ReadAllBytes(progress) : null;
            File.WriteAllText(progress, "not a progress file");
            try
            {
                Assert.False(new TokenManager().MigrateToEsent());
            }
            finally
            {
                if (kept != null) File.WriteAllBytes(progress, kept); else File.Delete(progress);
            }
        }
    }
}
