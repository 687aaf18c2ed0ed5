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
            JToken result = Api.Post("GetDelChapterList", "{\"objChapter\":{\"ClassSubjectId\":7}}");
            Assert.Equal("1", (string)result["responseCode"]);
            Assert.Equal(new[] { "Real Numbers", "Polynomials" }, result["responseObject"].Select(c => (string)c["ChapterName"]));
        }

        [Fact]
        public void TwoParameterOperationReadsBothParameters()
        {
            JToken result = Api.Post("CreateAppAccess", "{\"objAppAccess\":{\"AppAccessTypeID\":3,\"SchoolId\":1,\"BRID\":\"BR-42\"},\"ObjCommon\":{\"InsertedUserID\":5}}");
            Assert.Equal("1", (string)result["responseCode"]);
            Assert.Equal("App access created for BR BR-42 by user 5", (string)result["responseMessage"]);
        }

        [Fact]
        public void OperationWhoseProcedureIsMissingAnswersTheErrorResponse()
        {
            JToken result = Api.Post("GetDelPackageList", "{\"objPackage\":{\"PackageId\":1},\"objCommon\":{\"InsertedUserID\":5}}");
            Assert.Equal("0", (string)result["responseCode"]);
            Assert.Contains("does not exist", (string)result["responseMessage"]);
        }
    }
}
