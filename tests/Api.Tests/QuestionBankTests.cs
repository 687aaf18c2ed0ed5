/*
 * Drives the question-bank web operations end to end against a live database. The helpers insert a
 * class, a subject and their assignment with raw SQL, then post a chapter under the assignment and
 * a topic under the chapter, each answering the new row's id from the first responseObject entry.
 * Every later call depends on the id an earlier one returned. Each test names its rows with a
 * fresh GUID, so the lists it reads hold only what it made.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Api.Tests
{
    /// <summary>The question bank's chapters, topics, study questions and packages, posted as the web UI does.</summary>
    public class QuestionBankTests
    {
        /// <summary>A class, a subject and their assignment (masters no operation of this group writes); answers the assignment's id.</summary>
        internal static int NewClassSubject(string name)
        {
            // Each insert runs LAST_INSERT_ID in the same command, so the id read back belongs to
            // the row just written; the class and subject ids then feed the assignment insert.
            object classId = Api.Sql("INSERT INTO ClassMaster (ClassName) VALUES (@p0); SELECT LAST_INSERT_ID();", "Class " + name);
            object subjectId = Api.Sql("INSERT INTO SubjectMaster (SubjectName) VALUES (@p0); SELECT LAST_INSERT_ID();", "Subject " + name);
            return Convert.ToInt32(Api.Sql("INSERT INTO ClassSubjectAssignment (ClassId, SubjectId) VALUES (@p0, @p1); SELECT LAST_INSERT_ID();",
                classId, subjectId));
        }

        /// <summary>
        /// Posts the chapter wrapped in objChapter, as the UI sends it, with the audit user fixed
        /// at 5. The saved row comes back as the first responseObject element, and its ChapterId is
        /// cast to int, which throws if the field is absent.
        /// </summary>
        internal static int SaveChapter(int classSubjectId, string name, int code)
        {
            JToken saved = Api.Ok("SaveUpdateChapter", new JObject { ["objChapter"] = new JObject {
                ["ClassSubjectId"] = classSubjectId, ["ChapterName"] = name, ["ChapterCode"] = code, ["InsertedUserID"] = 5 } }.ToString());
            return (int)saved["responseObject"][0]["ChapterId"];
        }

        /// <summary>
        /// Same shape as SaveChapter one level down: the topic hangs off the chapter id, and every
        /// topic gets TopicCode 1, since each chapter in these tests holds a single topic.
        /// </summary>
        static int SaveTopic(int chapterId, string name)
        {
            JToken saved = Api.Ok("SaveUpdateTopic", new JObject { ["objTopic"] = new JObject {
                ["ChapterId"] = chapterId, ["TopicName"] = name, ["TopicCode"] = 1, ["InsertedUserID"] = 5 } }.ToString());
            return (int)saved["responseObject"][0]["TopicId"];
        }

        [Fact]
        public void ChapterAndTopicAreSavedAndListedWithTheMastersNames()
        {
            string name = Guid.NewGuid().ToString("N");
            int classSubjectId = NewClassSubject(name);
            int chapterId = SaveChapter(classSubjectId, "Chapter " + name, 1);
            int topicId = SaveTopic(chapterId, "Topic " + name);

            // Listing by ClassSubjectId must return exactly one chapter, or Single throws. The row
            // carries the class and subject names joined in from the masters, not only the
            // chapter's own name.
            JToken chapter = Api.Ok("GetDelChapterList", "{\"objChapter\":{\"ClassSubjectId\":" + classSubjectId + "}}")["responseObject"].Single();
            Assert.Equal(new[] { "Chapter " + name, "Class " + name, "Subject " + name },
                new[] { (string)chapter["ChapterName"], (string)chapter["ClassName"], (string)chapter["SubjectName"] });
            // Listing by ChapterId must likewise give one topic, with the chapter and subject
            // names joined in and the id the save answered.
            JToken topic = Api.Ok("GetDelTopicList", "{\"objTopic\":{\"ChapterId\":" + chapterId + "}}")["responseObject"].Single();
            Assert.Equal(topicId, (int)topic["TopicId"]);
            Assert.Equal(new[] { "Topic " + name, "Chapter " + name, "Subject " + name },
                new[] { (string)topic["TopicName"], (string)topic["ChapterName"], (string)topic["SubjectName"] });
        }

        [Fact]
        public void DeletedChapterLeavesTheList()
        {
            int classSubjectId = NewClassSubject(Guid.NewGuid().ToString("N"));
            int chapterId = SaveChapter(classSubjectId, "Gone", 1);
            // The same list operation deletes when Action is DELETE and a ChapterId is given.
            // Without an Action, as on the next line, it lists by ClassSubjectId, which must then
            // come back empty.
            Api.Ok("GetDelChapterList", "{\"objChapter\":{\"Action\":\"DELETE\",\"ChapterId\":" + chapterId + "}}");
            Assert.Empty(Api.Ok("GetDelChapterList", "{\"objChapter\":{\"ClassSubjectId\":" + classSubjectId + "}}")["responseObject"]);
        }

        [Fact]
        public void StudyQuestionSavedUnderATopicIsReadByTopic()
        {
            string name = Guid.NewGuid().ToString("N");
            // Chains the helpers from the inside out: the assignment id feeds the chapter, whose
            // id feeds the topic.
            int topicId = SaveTopic(SaveChapter(NewClassSubject(name), "Chapter " + name, 1), "Topic " + name);
            JToken saved = Api.Ok("SaveUpdateStudyQuestion", new JObject { ["objStudyQuestionBank"] = new JObject {
                ["TopicId"] = topicId, ["QuestionTitle"] = "Why " + name, ["QuestionAnswer"] = "Because", ["InsertedUserID"] = 5 } }.ToString());

            // Action QUESTION selects the question listing of GetQuestionTopicWise; the one row it
            // returns must carry the id the save answered.
            JToken question = Api.Ok("GetQuestionTopicWise", "{\"objStudyQuestionBank\":{\"Action\":\"QUESTION\",\"TopicId\":" + topicId + "}}")
                ["responseObject"].Single();
            Assert.Equal((int)saved["responseObject"][0]["StudyQuestionBankId"], (int)question["StudyQuestionBankId"]);
            Assert.Equal(new[] { "Why " + name, "Because" }, new[] { (string)question["QuestionTitle"], (string)question["QuestionAnswer"] });
        }

        [Fact]
        public void FinishedTopicIsDoneForThatStudentOnly()
        {
            string name = Guid.NewGuid().ToString("N");
            int chapterId = SaveChapter(NewClassSubject(name), "Chapter " + name, 1);
            int topicId = SaveTopic(chapterId, "Topic " + name);
            // Marks the topic finished for student 41 only.
            Api.Ok("FinishStudyTopic", "{\"objStudyQuestionBank\":{\"TopicId\":" + topicId + ",\"StudentId\":41}}");

            // Reads IsStudyDone for one student from the chapter's single topic, with Action TOPIC
            // picking the topic listing. Example: after the finish above, student 41 reads 1, and
            // student 42, who never finished, reads 0.
            Func<int, int> done = student => (int)Api.Ok("GetTopicChapterWise", "{\"objStudyQuestionBank\":{\"Action\":\"TOPIC\",\"ChapterId\":"
                + chapterId + ",\"StudentId\":" + student + "}}")["responseObject"][0]["TopicList"].Single()["IsStudyDone"];
            Assert.Equal(new[] { 1, 0 }, new[] { done(41), done(42) });
        }

        [Fact]
        public void PackageIsSavedAndListed()
        {
            // Twelve hex characters of a GUID keep the package code from repeating across runs.
            string code = Guid.NewGuid().ToString("N").Substring(0, 12);
            // Unlike chapters and topics, the package post carries the audit user in a separate
            // objCommon object beside objPackage.
            JToken saved = Api.Ok("SaveUpdatePackage", "{\"objPackage\":{\"PackageName\":\"Board prep\",\"PackageCode\":\"" + code
                + "\",\"ValidityInDays\":90,\"PackageCost\":499.50,\"NoOfClass\":1,\"NoOfExam\":3},\"objCommon\":{\"InsertedUserID\":5}}");
            int packageId = (int)saved["responseObject"][0]["PackageId"];

            // The list call also sends objCommon, here empty. The package read back by id must
            // show the posted cost as the decimal 499.50 and the other fields unchanged.
            JToken package = Api.Ok("GetDelPackageList", "{\"objPackage\":{\"PackageId\":" + packageId + "},\"objCommon\":{}}")["responseObject"].Single();
            Assert.Equal(new object[] { "Board prep", code, 90, 499.50m, 3 }, new object[] { (string)package["PackageName"],
                (string)package["PackageCode"], (int)package["ValidityInDays"], (decimal)package["PackageCost"], (int)package["NoOfExam"] });
        }
    }
}
