/*
 * Drives the terms-and-conditions API end to end. It hosts the routes from WebApiConfig in an
 * in-memory HttpServer and posts JSON to api/TermsAndCondition/{action}. Every response body is
 * read as a DataResponse, and read actions are expected to return their rows as a JSON array in
 * Result. Titles are fresh GUIDs, so each test can find its own header among all stored headers.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VeldaLor.Response;
using Xunit;

namespace VeldaLor.Tests
{
    public class TermsAndConditionTests
    {
        private static DataResponse Post(string action, string json)
        {
            // A fresh configuration and server are built for each post; the action name becomes
            // the {action} route segment.
            HttpConfiguration config = new HttpConfiguration();
            WebApiConfig.Register(config);
            // .Result blocks until the post and the body read finish, keeping the tests
            // synchronous.
            HttpContent content = new HttpClient(new HttpServer(config)).PostAsJsonAsync("http://localhost/api/TermsAndCondition/" + action, JObject.Parse(json)).Result.Content;
            return JsonConvert.DeserializeObject<DataResponse>(content.ReadAsStringAsync().Result);
        }

        private static JArray Rows(string action, object id)
        {
            // Json.NET turns the object-typed Result into a JToken, so a returned table arrives as
            // a JArray.
            return (JArray)Post(action, "{TAndC_Header_Id:" + id + "}").Result;
        }

        private static JToken Header(string title)
        {
            // SingleOrDefault gives null when no header has the title and throws if two do; the
            // GUID titles keep each title unique.
            return Rows("TAndC_Header_Get", 0).SingleOrDefault(r => (string)r["Title"] == title);
        }

        private static string[] Lines(object id)
        {
            return Rows("TAndC_Details_Get", id).Select(r => (string)r["Description"]).ToArray();
        }

        private static JToken NewHeader()
        {
            string title = Guid.NewGuid().ToString();
            // The lines are sent as 2 then 1, so reading them back as "a", "b" shows the ordering
            // by Sequence_No.
            Assert.True(Post("TAndC_Master_Save", "{Title:'" + title + "',Details:[{Sequence_No:2,Description:'b'},{Sequence_No:1,Description:'a'}]}").IsSuccess);
            return Header(title)["TAndC_Header_Id"];
        }

        [Fact]
        public void MasterSave_KeepsHeaderAndOrderedLines_OrNothing()
        {
            Assert.Equal(new[] { "a", "b" }, Lines(NewHeader()));

            string title = Guid.NewGuid().ToString();
            // The empty second line is expected to fail the save, and the check below expects the
            // header not to have been kept either.
            Assert.False(Post("TAndC_Master_Save", "{Title:'" + title + "',Details:[{Description:'a'},{}]}").IsSuccess);
            Assert.Null(Header(title));
        }

        [Fact]
        public void SaveHeader_InsertsAndUpdates_NotWithoutTitle()
        {
            string title = Guid.NewGuid().ToString();
            Assert.True(Post("SaveTAndC_Header", "{Title:'" + title + "'}").IsSuccess);
            // Sending the found id selects the UPDATE path, which renames the title to the same
            // GUID followed by "2".
            Assert.True(Post("SaveTAndC_Header", "{Title:'" + title + "2',TAndC_Header_Id:" + Header(title)["TAndC_Header_Id"] + "}").IsSuccess);
            Assert.NotNull(Header(title + "2"));

            // With no Title at all, the call is expected to fail with a message naming Title.
            DataResponse response = Post("SaveTAndC_Header", "{}");
            Assert.False(response.IsSuccess);
            Assert.Contains("Title", response.ClientMessage);
        }

        [Fact]
        public void SaveDetail_AddsLine_NotToUnknownHeader()
        {
            JToken id = NewHeader();
            // The omitted TAndC_Detail_Id defaults to 0, so this inserts a third line with
            // Sequence_No 3.
            Assert.True(Post("SaveTAndC_Detail", "{Sequence_No:3,Description:'c',TAndC_Header_Id:" + id + "}").IsSuccess);
            Assert.Equal(new[] { "a", "b", "c" }, Lines(id));
            // Header -1 does not exist, so adding a line to it is expected to fail.
            Assert.False(Post("SaveTAndC_Detail", "{Description:'c',TAndC_Header_Id:-1}").IsSuccess);
        }

        [Fact]
        public void SequenceNoUpdate_Reorders_NotUnknownLine()
        {
            JToken id = NewHeader();
            // Row 0 is "a" with Sequence_No 1; moving it to 3 puts it after "b" at 2, giving "b",
            // "a".
            Assert.True(Post("TAndC_Sequence_No_Update", "{Sequence_No:3,TAndC_Detail_Id:" + Rows("TAndC_Details_Get", id)[0]["TAndC_Detail_Id"] + "}").IsSuccess);
            Assert.Equal(new[] { "b", "a" }, Lines(id));
            // No line has id -1, so no row is affected and the call reports failure.
            Assert.False(Post("TAndC_Sequence_No_Update", "{TAndC_Detail_Id:-1}").IsSuccess);
        }

        [Fact]
        public void HeaderDelete_RemovesHeaderAndLines()
        {
            JToken id = NewHeader();
            Assert.True(Post("TAndC_Header_Delete", "{TAndC_Header_Id:" + id + "}").IsSuccess);
            // After the delete, both the header and its lines are expected to be gone.
            Assert.Empty(Rows("TAndC_Header_Get", id));
            Assert.Empty(Lines(id));
        }
    }
}
