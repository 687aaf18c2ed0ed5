using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Api.Tests
{
    public class ApiTests
    {
        [Fact]
        public void OneParameterOperationAnswersTheBusinessLayersJson()
        {
            int classSubjectId = QuestionBankTests.NewClassSubject(System.Guid.NewGuid().ToString("N"));
            QuestionBankTests.SaveChapter(classSubjectId, "Polynomials", 2);
            QuestionBankTests.SaveChapter(classSubjectId, "Real Numbers", 1);
            JToken result = Api.Post("GetDelChapterList", "{\"objChapter\":{\"ClassSubjectId\":" + classSubjectId + "}}");
            Assert.Equal("1", (string)result["responseCode"]);
            Assert.Equal(new[] { "Real Numbers", "Polynomials" }, result["responseObject"].Select(c => (string)c["ChapterName"]));
        }

        [Fact]
        public void TwoParameterOperationReadsBothParameters()
        {
            int brId = new System.Random().Next(100000, int.MaxValue);
            JToken result = Api.Post("CreateAppAccess", "{\"objAppAccess\":{\"AppAccessTypeID\":3,\"SchoolId\":1,\"BRID\":\"" + brId + "\"},\"ObjCommon\":{\"InsertedUserID\":5}}");
            Assert.Equal("1", (string)result["responseCode"]);
            Assert.Equal("App access created for BR " + brId + " by user 5", (string)result["responseMessage"]);
            Assert.Equal(5, System.Convert.ToInt32(Api.Sql("SELECT InsertedUserID FROM AppAccess WHERE BRID = @p0 AND AppAccessType = 3", brId)));
        }

        [Fact]
        public void OperationWhoseProcedureFailsAnswersTheErrorResponse()
        {
            JToken result = Api.Post("SaveUpdateChapter", "{\"objChapter\":{\"ChapterName\":\"" + new string('x', 300) + "\"}}");
            Assert.Equal("0", (string)result["responseCode"]);
            Assert.Contains("Data too long for column 'ChapterName'", (string)result["responseMessage"]);
        }
    }
}
