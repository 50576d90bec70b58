/*
 * Checks adding, editing and deleting forwarder records through the page, then reads FORWTBM
 * directly with Scalar to see what was stored. New and Add follow the usual add path: clear the
 * columns, post DEFAULT with status ADDNEW, then SAVE. The tests cover screen defaults, trimming,
 * and the add and change stamps. They also cover the field checks that refuse a save, a database
 * error raised by a trigger, and the rights that guard each job, confirming after the refusals
 * that the seeded rows are unchanged.
 */
using System;
using Xunit;
using static Backend.Tests.Page;

namespace Backend.Tests
{
    public class EditTests
    {
        /// <summary>
        /// The ten FORWTBM columns posted as Txt_FORWTBM_ fields; New clears all of them, and the
        /// editable checks walk them.
        /// </summary>
        private static readonly string[] Columns = { "FORW_CODE", "FORW_NAME01", "FORW_ADR01", "FORW_ADR02", "FORW_ADR03", "FORW_ADR04", "REGN_CODE", "FORW_CONT", "FORW_FAX", "FORW_TEL" };

        /// <summary>The New button: the fields cleared, then DEFAULT with event status ADDNEW.</summary>
        private static string New(string page)
        {
            // Each column is posted as "Txt_FORWTBM_<column>=" with no value, so nothing from the
            // shown record is carried into the new one.
            return Post(page, "DEFAULT", "ADDNEW", Array.ConvertAll(Columns, c => "Txt_FORWTBM_" + c + "="));
        }

        private static string Add(string code, string name, string region)
        {
            // Starts from a new Get page, not from a page the test holds; only the code, name and
            // region are typed before SAVE.
            return Post(New(Get()), "SAVE", "VIEW", "Txt_FORWTBM_FORW_CODE=" + code, "Txt_FORWTBM_FORW_NAME01=" + name, "Txt_FORWTBM_REGN_CODE=" + region);
        }

        [Fact]
        public void New_FillsDefaultsAndOpensEveryField()
        {
            Fresh();
            // Only the default keyed to UID02115A is applied; the UID02115B row for FORW_FAX
            // leaves the fax empty.
            Sql("INSERT INTO ZZDEFAULT VALUES ('UID02115A', 'FORW_CONT', 'Front desk'), ('UID02115B', 'FORW_FAX', 'other screen')");
            string page = New(Get());
            Assert.Equal("", Field(page, "FORW_CODE"));
            Assert.Equal("Front desk", Field(page, "FORW_CONT"));
            Assert.Equal("", Field(page, "FORW_FAX"));
            Assert.All(Columns, c => Assert.True(Editable(page, c), c));
            Assert.Equal("ADDNEW", Fields(page)["ZZVIEW_STATUS_CODE"]);
            Assert.DoesNotContain("ZZPost('EDIT'", page);
        }

        [Fact]
        public void Add_StoresTheForwarderWithItsStamps()
        {
            Fresh();
            // The code " X9 " is stored and shown as X9, without its spaces.
            string page = Add(" X9 ", "Xray", "R1");
            Assert.Equal("", Exceptions(page));
            Assert.Equal("X9|Xray|R1|ADMIN|S1|S2|S3|S4|S5|S6|99", Scalar("SELECT FORW_CODE||'|'||FORW_NAME01||'|'||REGN_CODE||'|'||ZADD_USER||'|'||ZSECURITY_CODE1||'|'||ZSECURITY_CODE2||'|'||"
                + "ZSECURITY_CODE3||'|'||ZSECURITY_CODE4||'|'||ZSECURITY_CODE5||'|'||ZSECURITY_CODE6||'|'||ZSECURITY_RIGHT FROM FORWTBM WHERE FORW_CODE = 'X9'"));
            // ZADD_DATE is stored beginning with yyyy-MM-dd, while the read-only UZADD_DATE span
            // shows it as yyyy/MM/dd.
            Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), Scalar("SELECT substr(ZADD_DATE, 1, 10) FROM FORWTBM WHERE FORW_CODE = 'X9'"));
            Assert.Equal("X9", Field(page, "FORW_CODE"));
            Assert.False(Editable(page, "FORW_CODE"));
            Assert.Contains("<span id=\"Txt_FORWTBM_UZADD_USER\">ADMIN</span>", page);
            Assert.Contains("<span id=\"Txt_FORWTBM_UZADD_DATE\">" + DateTime.Now.ToString("yyyy/MM/dd"), page);
        }

        [Fact]
        public void Edit_StoresTheChangeAndKeepsTheAddStamps()
        {
            Fresh();
            // With other add stamps seeded, the save is seen to leave ZADD_USER and ZADD_DATE as
            // they were and to write ZCHG_USER and ZCHG_DATE.
            Sql("UPDATE FORWTBM SET ZADD_USER = 'SEED', ZADD_DATE = '2026-01-02 03:04:05' WHERE FORW_CODE = 'B2'");
            string page = Post(Show("B2"), "EDIT", "UPDATE");
            // In UPDATE the code stays read-only while every other column is editable.
            Assert.False(Editable(page, "FORW_CODE"));
            Assert.All(Array.FindAll(Columns, c => c != "FORW_CODE"), c => Assert.True(Editable(page, c), c));
            page = Post(page, "SAVE", "VIEW", "Txt_FORWTBM_FORW_NAME01=Renamed", "Txt_FORWTBM_REGN_CODE=R1");
            Assert.Equal("", Exceptions(page));
            Assert.Equal("Renamed|R1|SEED|2026-01-02 03:04:05|ADMIN", Scalar("SELECT FORW_NAME01||'|'||REGN_CODE||'|'||ZADD_USER||'|'||ZADD_DATE||'|'||ZCHG_USER FROM FORWTBM WHERE FORW_CODE = 'B2'"));
            Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), Scalar("SELECT substr(ZCHG_DATE, 1, 10) FROM FORWTBM WHERE FORW_CODE = 'B2'"));
            Assert.Equal("Renamed", Field(page, "FORW_NAME01"));
            Assert.Contains("<span id=\"Txt_FORWTBM_UZADD_DATE\">2026/01/02 03:04:05</span>", page);
        }

        [Fact]
        public void Delete_RemovesTheRowAndShowsTheNext()
        {
            Fresh();
            string page = Post(Show("B2"), "DELETE", "VIEW");
            Assert.Equal("", Exceptions(page));
            Assert.Equal("0", Scalar("SELECT COUNT(*) FROM FORWTBM WHERE FORW_CODE = 'B2'"));
            // After B2 is deleted the page moves on to C3, and the grid keeps A1 and C3.
            Assert.Equal("C3", Field(page, "FORW_CODE"));
            Assert.Equal(new[] { "A1", "C3" }, Grid(page));
        }

        [Fact]
        public void Refusals_StoreNothing()
        {
            Fresh();
            string page = Add("", "Xray", "R1");
            // A refused add keeps the typed name and stays in ADDNEW, so the form can be corrected
            // and saved again.
            Assert.Contains("FORW_CODE DataMiss", Exceptions(page));
            Assert.Equal("Xray", Field(page, "FORW_NAME01"));
            Assert.Equal("ADDNEW", Fields(page)["ZZVIEW_STATUS_CODE"]);
            Assert.Contains("FORW_NAME01 DataMiss", Exceptions(Add("X9", "", "R1")));
            page = Add("X9", "Xray", "R9");
            Assert.Contains("REGN_CODE DataNotFd R9", Exceptions(page));
            Assert.Equal("X9", Field(page, "FORW_CODE"));
            Assert.Contains("FORW_CODE DataExist A1", Exceptions(Add("A1", "Xray", "R1")));
            Assert.Equal("Name A1", Scalar("SELECT FORW_NAME01 FROM FORWTBM WHERE FORW_CODE = 'A1'"));
            // After four refused adds the table still holds three rows, and A1 keeps its own name.
            Assert.Equal("3", Scalar("SELECT COUNT(*) FROM FORWTBM"));

            // A database error is shown too, and the form stays in ADDNEW.
            Sql("CREATE TRIGGER NO_SPACE BEFORE INSERT ON FORWTBM BEGIN SELECT RAISE(ABORT, 'disk is full'); END");
            page = Add("X9", "Xray", "R1");
            // The error is reported as the screen code with SystemError, and the database's own
            // message appears as well.
            Assert.Contains("UID02115A SystemError", Exceptions(page));
            Assert.Contains("disk is full", Exceptions(page));
            Assert.Equal("ADDNEW", Fields(page)["ZZVIEW_STATUS_CODE"]);
            Assert.Equal("3", Scalar("SELECT COUNT(*) FROM FORWTBM"));
            Sql("DROP TRIGGER NO_SPACE");

            page = Post(Post(Show("B2"), "EDIT", "UPDATE"), "SAVE", "VIEW", "Txt_FORWTBM_FORW_NAME01=");
            Assert.Contains("FORW_NAME01 DataMiss", Exceptions(page));
            Assert.Equal("Name B2", Scalar("SELECT FORW_NAME01 FROM FORWTBM WHERE FORW_CODE = 'B2'"));
            // Changing the code during an edit is refused: the posted code Z0 gives FORW_CODE
            // DataNotFd.
            Assert.Contains("FORW_CODE DataNotFd", Exceptions(Post(Post(Show("B2"), "EDIT", "UPDATE"), "SAVE", "VIEW", "Txt_FORWTBM_FORW_CODE=Z0")));

            // The page is captured while B2 exists and the row is then deleted, so the posted
            // delete finds no record.
            page = Show("B2");
            Sql("DELETE FROM FORWTBM WHERE FORW_CODE = 'B2'");
            Assert.Contains("FORW_CODE DataNotFd", Exceptions(Post(page, "DELETE", "VIEW")));
        }

        [Fact]
        public void Rights_GuardEveryJob()
        {
            Fresh();
            // Only the ACCESS right remains, so the screen still opens but each add, save and
            // delete is refused; the final Scalar shows three rows and B2's old name.
            Sql("DELETE FROM ZZDOCSRIGHT WHERE RIGHT_CODE IN ('ADDNEW', 'UPDATE', 'DELETE')");
            Assert.Contains("NotAddnewRight", Exceptions(Add("X9", "Xray", "R1")));
            Assert.Contains("NotUpdateRight", Exceptions(Post(Post(Show("B2"), "EDIT", "UPDATE"), "SAVE", "VIEW", "Txt_FORWTBM_FORW_NAME01=Renamed")));
            Assert.Contains("NotDeleteRight", Exceptions(Post(Show("B2"), "DELETE", "VIEW")));
            Assert.Equal("3|Name B2", Scalar("SELECT COUNT(*)||'|'||(SELECT FORW_NAME01 FROM FORWTBM WHERE FORW_CODE = 'B2') FROM FORWTBM"));
            // Without ACCESS even the first Get is refused.
            Sql("DELETE FROM ZZDOCSRIGHT WHERE RIGHT_CODE = 'ACCESS'");
            Assert.Contains("NotAccessRight", Exceptions(Get()));
        }
    }
}
