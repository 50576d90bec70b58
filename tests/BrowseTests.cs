/*
 * Checks how the forwarder screen moves between records, using the Page helpers to post buttons
 * and read back the rendered page's fields, exceptions and grid. It covers the First, Last, Next
 * and Prev buttons, what happens past either end or on an empty table, a reversed order setting,
 * and the quick lookup over any column or over one chosen column. It also covers picking a grid
 * row by its key, returning with ACTIVETAB, and opening a code from a link parameter. Each test
 * starts from Fresh().
 */
using System;
using System.Text;
using Xunit;
using static Backend.Tests.Page;

namespace Backend.Tests
{
    public class BrowseTests
    {
        [Fact]
        public void Browse_FirstLastNextPrev()
        {
            Fresh();
            // Starting from B2, with A1, B2 and C3 in the table, each neighbour is also an end, so
            // Next and Last both give C3 and Prev and First both give A1.
            Assert.Equal("A1", Field(Post(Show("B2"), "FIRST", "VIEW"), "FORW_CODE"));
            Assert.Equal("C3", Field(Post(Show("B2"), "LAST", "VIEW"), "FORW_CODE"));
            Assert.Equal("C3", Field(Post(Show("B2"), "NEXT", "VIEW"), "FORW_CODE"));
            string page = Post(Show("B2"), "PREV", "VIEW");
            Assert.Equal("A1", Field(page, "FORW_CODE"));
            Assert.Equal("Name A1", Field(page, "FORW_NAME01"));
            Assert.Equal("", Exceptions(page));
        }

        [Fact]
        public void Browse_EndsBlankAndOrderSetting()
        {
            Fresh();
            // Past either end the shown record stays where it was, and the page reports DataEOF or
            // DataBOF.
            string page = Post(Show("C3"), "NEXT", "VIEW");
            Assert.Equal("C3", Field(page, "FORW_CODE"));
            Assert.Contains("DataEOF", Exceptions(page));
            page = Post(Show("A1"), "PREV", "VIEW");
            Assert.Equal("A1", Field(page, "FORW_CODE"));
            Assert.Contains("DataBOF", Exceptions(page));
            // Cancel from C3 lands on A1, not back on C3.
            Assert.Equal("A1", Field(Post(Show("C3"), "CANCEL", "VIEW"), "FORW_CODE"));

            // With ZZOrderByAsc set to NO the order turns round: First gives C3, and Next from B2
            // gives A1.
            Sql("INSERT INTO ZZSETTING VALUES ('ZZOrderByAsc', 'NO')");
            Assert.Equal("C3", Field(Post(Show("B2"), "FIRST", "VIEW"), "FORW_CODE"));
            Assert.Equal("A1", Field(Post(Show("B2"), "LAST", "VIEW"), "FORW_CODE"));
            Assert.Equal("A1", Field(Post(Show("B2"), "NEXT", "VIEW"), "FORW_CODE"));
            Assert.Equal("C3", Field(Post(Show("B2"), "PREV", "VIEW"), "FORW_CODE"));

            // The page is captured before the rows are deleted, so its form still posts B2 against
            // an empty table.
            page = Show("B2");
            Sql("DELETE FROM FORWTBM");
            Assert.Contains("DataBlank", Exceptions(Post(page, "FIRST", "VIEW")));
        }

        [Fact]
        public void Lookup_AnyColumnOrOneColumn()
        {
            Fresh();
            // With no column chosen, the phone number 555-02 finds B2 and fills the grid with that
            // one row; the lower-case text "name c" below still finds C3.
            string page = Post(Get(), "LOOKUP", "VIEW", "Txt_Quick_Data=555-02");
            Assert.Equal("B2", Field(page, "FORW_CODE"));
            Assert.Equal(new[] { "B2" }, Grid(page));
            Assert.Equal("C3", Field(Post(page, "LOOKUP", "VIEW", "Txt_Quick_Data=name c"), "FORW_CODE"));

            // One column chosen: a phone number is not found in the names, and the shown record stays.
            Sql("INSERT INTO ZZSETTING VALUES ('ZZLOOKUP_ANY_COLUMN', 'NO')");
            page = Post(Show("C3"), "LOOKUP", "VIEW", "Txt_Quick_Field=FORWTBM.FORW_NAME01", "Txt_Quick_Data=555-02");
            Assert.Equal("C3", Field(page, "FORW_CODE"));
            Assert.Empty(Grid(page));
            page = Post(page, "LOOKUP", "VIEW", "Txt_Quick_Field=FORWTBM.FORW_TEL", "Txt_Quick_Data=555-02");
            Assert.Equal("B2", Field(page, "FORW_CODE"));
            Assert.Equal(new[] { "B2" }, Grid(page));
        }

        [Fact]
        public void Pickup_LoadsTheRowAndMarksIt()
        {
            Fresh();
            // The expected key is the Base64 of the UTF-8 text "FORW_CODE=C3", which is the third
            // ZZPost argument of that row's Pick button.
            string key = Convert.ToBase64String(Encoding.UTF8.GetBytes("FORW_CODE=C3"));
            string page = Get();
            Assert.Contains("ZZPost('PICKUP','VIEW','" + key + "')", page);
            page = Post(page, "PICKUP", "VIEW", "ZZEventOpts=" + key);
            Assert.Equal("C3", Field(page, "FORW_CODE"));
            // After the pick, the C3 row carries the ZZPointer class, and C3 is the first cell
            // after its Pick button.
            Assert.Contains("<tr class=\"ZZPointer\"><td><button type=\"button\" onclick=\"ZZPost('PICKUP','VIEW','" + key + "')\">Pick</button></td><td>C3</td>", page);
        }

        [Fact]
        public void ActiveTab_RestoresTheLookup()
        {
            Fresh();
            string page = Post(Get(), "LOOKUP", "VIEW", "Txt_Quick_Data=Name B");
            // ACTIVETAB posts an empty lookup text and the code A1, yet the page comes back on B2
            // with "Name B" in the lookup box and with the earlier lookup's grid.
            page = Post(page, "ACTIVETAB", "VIEW", "Txt_Quick_Data=", "Txt_FORWTBM_FORW_CODE=A1");
            Assert.Equal("B2", Field(page, "FORW_CODE"));
            Assert.Equal("Name B", Fields(page)["Txt_Quick_Data"]);
            Assert.Equal("ZZLOOKUP_ANY_COLUMN", Fields(page)["Txt_Quick_Field"]);
            Assert.Equal(new[] { "B2" }, Grid(page));

            // A lookup posted without an option keeps no option for the return either.
            page = Get("IsPostBack=Y", "ZZEventArgs=LOOKUP", "ZZEventStatus=VIEW", "Txt_Quick_Data=C3");
            Assert.Equal("C3", Field(page, "FORW_CODE"));
            page = Post(page, "ACTIVETAB", "VIEW");
            Assert.Equal("C3", Field(page, "FORW_CODE"));
            Assert.Equal("ZZLOOKUP_ANY_COLUMN", Fields(page)["Txt_Quick_Field"]);
        }

        [Fact]
        public void Link_OpensTheCodeOnTheFirstRequestOnly()
        {
            Fresh();
            // Without IsPostBack the link parameter opens B2; once IsPostBack=Y is sent, the
            // posted code C3 wins over the link.
            string page = Get("lnk_FORWTBM_FORW_CODE=B2");
            Assert.Equal("B2", Field(page, "FORW_CODE"));
            Assert.Equal("C3", Field(Get("lnk_FORWTBM_FORW_CODE=B2", "IsPostBack=Y", "Txt_FORWTBM_FORW_CODE=C3"), "FORW_CODE"));
        }
    }
}
