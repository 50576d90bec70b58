/*
 * Calls the screen's model directly instead of going through the page. Search builds UID02115AM on
 * a "test" StreamContext, runs one search with a row limit and column filters, closes the context,
 * and returns the entity with its grid rows, row keys and exceptions. The last test goes back
 * through the page to check a user-defined action.
 */
using System;
using System.Text;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.UserPanel;
using Xunit;
using static Backend.Tests.Page;

namespace Backend.Tests
{
    public class ModelTests
    {
        private static UID02115AE Search(string logon, int top, params string[] filters)
        {
            var model = new UID02115AM { Trans = new StreamContext("test"), ZZLiveBlock = "DEMO", ZZLOGON_ID = logon };
            model.Initialize();
            var args = new XEventArgs { Top = top };
            // Filters come in column, value pairs: ("FORWTBM.FORW_TEL", "555-02") becomes
            // T1=FORWTBM.FORW_TEL and V1=555-02, and a third argument would start T2.
            for (int i = 0; i < filters.Length; i++) args.Data[(i % 2 == 0 ? "T" : "V") + (i / 2 + 1)] = filters[i];
            UID02115AE entity = model.Search(args, new UID02115AE());
            model.Trans.Close();
            return entity;
        }

        [Fact]
        public void Search_FiltersOneColumnAndKeysEachRow()
        {
            Fresh();
            UID02115AE found = Search("ADMIN", 5, "FORWTBM.FORW_TEL", "555-02");
            Assert.Empty(found.Exceptions);
            Assert.Single(found.Wxf.Rows);
            Assert.Equal("B2", found.Wxf.Rows[0]["FORW_CODE"]);
            Assert.Equal("Name B2", found.Wxf.Rows[0]["FORW_NAME01"]);
            Assert.Equal("555-02", found.Wxf.Rows[0]["FORW_TEL"]);
            Assert.Equal(10, found.Wxf.Rows[0].Count);
            // The row key is the Base64 of the UTF-8 text "FORW_CODE=B2".
            Assert.Equal(Convert.ToBase64String(Encoding.UTF8.GetBytes("FORW_CODE=B2")), found.Wxf.PK_DATAS[0]);
        }

        [Fact]
        public void Search_BoundsAndRights()
        {
            Fresh("A1,B2,C3,D4,E5,F6,G7,H8,I9,J10,K11,L12");
            // With twelve codes, Top 1 gives two rows and Top 10 gives eleven, one more than Top
            // in both cases.
            Assert.Equal(2, Search("ADMIN", 1).Wxf.Rows.Count);
            Assert.Equal(11, Search("ADMIN", 10).Wxf.Rows.Count);
            // All three filters narrow the search together, and only K11 passes them.
            Assert.Equal("K11", Assert.Single(Search("ADMIN", 5, "FORWTBM.FORW_CODE", "1", "FORWTBM.FORW_NAME01", "Name", "FORWTBM.FORW_TEL", "555-011").Wxf.Rows)["FORW_CODE"]);
            UID02115AE refused = Search("NOBODY", 5);
            Assert.Equal("NotAccessRight", refused.Exceptions[0].Logistic);
            Assert.Empty(refused.Wxf.Rows);
        }

        [Fact]
        public void UserDefinedAction_HandsTheRecordBack()
        {
            Fresh();
            // PRINT:LABEL posted in UPDATE shows the typed name on the page but stores nothing,
            // and the form stays in UPDATE.
            string page = Post(Show("B2"), "PRINT:LABEL", "UPDATE", "Txt_FORWTBM_FORW_NAME01=Typed");
            Assert.Equal("B2", Field(page, "FORW_CODE"));
            Assert.Equal("Typed", Field(page, "FORW_NAME01"));
            Assert.Equal("UPDATE", Fields(page)["ZZVIEW_STATUS_CODE"]);
            Assert.Equal("", Exceptions(page));
            Assert.Equal("Name B2", Scalar("SELECT FORW_NAME01 FROM FORWTBM WHERE FORW_CODE = 'B2'"));
        }
    }
}
