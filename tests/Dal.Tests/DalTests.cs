/*
 * Exercises OracleDataAccess and DataHandleHelper against StandInDb, which declares procedures
 * with their argument directions, serves rows and keeps a journal of committed calls. The tests
 * show how the values array binds to the declared arguments by position and how out and ref-cursor
 * arguments are filled. They also show that a rolled-back call leaves no journal entry, which
 * connection string a tenant gets, and how paging counts and slices a view or a sub-query.
 */
using System.Data;
using System.Data.Common;
using System.Linq;
using OracleStandIn;
using Xunit;
using Zenberex.VCS_SAAS;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;

public class DalTests
{
    private readonly OracleDataAccess _oda = OracleDataAccess.CreateDataAccess();

    public DalTests()
    {
        // xUnit creates a new instance of this class for each test, so Reset runs before every
        // test and declarations, rows and the journal never carry over.
        StandInDb.Reset();
    }

    private static DataTable Ids(params int[] ids)
    {
        var table = new DataTable();
        table.Columns.Add("ID", typeof(int));
        foreach (int id in ids) table.Rows.Add(id);
        return table;
    }

    [Fact]
    public void ValuesBindByPositionWithTheOutSlotFirst()
    {
        StandInDb.DeclareProcedure("up_basbrand_insert", ("rMessage", ArgDirection.Out), ("vRentId", ArgDirection.In), ("vName", ArgDirection.In));

        // The leading space in the name is expected to be ignored. The null fills the first slot,
        // the out argument rMessage, so 3 and the brand name bind to vRentId and vName.
        object message = _oda.ExecuteNonQuery(" up_basbrand_insert", "添加品牌信息", "rMessage", new object[] { null, 3, "博世" });

        Assert.Equal("1:1", message);
        JournalEntry entry = StandInDb.Journal.Single();
        Assert.Equal(3, entry["vRentId"]);
        Assert.Equal("博世", entry["vName"]);
    }

    [Fact]
    public void ValuesBindByPositionWithTheOutSlotLaterNamedInAnotherCase()
    {
        StandInDb.DeclareProcedure("up_saldetail_edit", ("vMid", ArgDirection.In), ("aMessage", ArgDirection.Out), ("vRemark", ArgDirection.In));

        // The out name is given in another case. The single value 7 binds to vMid, the out slot is
        // skipped, and vRemark, with no value left, gets DBNull.
        object message = _oda.ExecuteNonQuery("up_saldetail_edit", "修改", "amessage", 7);

        Assert.Equal("1:1", message);
        JournalEntry entry = StandInDb.Journal.Single();
        // Journal lookups ignore case, so VMID finds vMid.
        Assert.Equal(7, entry["VMID"]);
        Assert.Equal(System.DBNull.Value, entry["vRemark"]);
    }

    [Fact]
    public void EachRefCursorFillsOneTable()
    {
        StandInDb.DeclareProcedure("up_bnsproductinfo", ("rs", ArgDirection.RefCursor), ("vPage", ArgDirection.In), ("rsCount", ArgDirection.RefCursor));
        StandInDb.PutRows("up_bnsproductinfo", Ids(1, 2), Ids(9));

        // Each ref cursor fills one table in declaration order: rs gives the two rows and rsCount
        // the single 9.
        DataSet ds = _oda.ExecuteDataSet("up_bnsproductinfo", "", new object[] { null, 1 });

        Assert.Equal(2, ds.Tables[0].Rows.Count);
        Assert.Equal(9, ds.Tables[1].Rows[0][0]);
        // the call left the first cursor a null slot: its values stay in place
        Assert.Equal(1, StandInDb.Journal.Single()["vPage"]);
    }

    [Fact]
    public void ARolledBackTransactionLeavesNoJournalEntry()
    {
        StandInDb.DeclareProcedure("up_store_edit", ("rMessage", ArgDirection.Out), ("vId", ArgDirection.In));
        foreach (int id in new[] { 1, 2 })
        {
            // Each id gets its own connection and transaction; id 1 is rolled back and id 2
            // committed.
            DbConnection conn = _oda.CrerateConnection();
            conn.Open();
            DbTransaction tran = conn.BeginTransaction();
            _oda.ExecuteNonQuery(tran, "up_store_edit", "", "rMessage", new object[] { null, id });
            if (id == 1) tran.Rollback();
            else tran.Commit();
            conn.Close();
        }

        Assert.Equal(2, StandInDb.Journal.Single()["vId"]);
    }

    [Fact]
    public void ATenantGetsItsOwnConnectionStringOrTheDefault()
    {
        // Rent 7 has its own connection string, and rent 8 falls back to the main one.
        Assert.Equal("Data Source=rent7", OracleDataAccess.CreateDataAccess(7, 1).CrerateConnection().ConnectionString);
        Assert.Equal("Data Source=main", OracleDataAccess.CreateDataAccess(8, 1).CrerateConnection().ConnectionString);
    }

    [Fact]
    public void ThePagingHelperPagesAView()
    {
        StandInDb.PutRows("v_getbrand", Ids(1, 2, 3, 4, 5));
        IPageDataHandle handle = new DataHandleHelper();
        int count = 0;

        // Page 2 with a page size of 2 over five rows gives ids 3 and 4, and the total count 5
        // comes back through ref.
        DataTable page = handle.GetDataObject("v_getbrand", ref count, 2, " and rentid=1", "id", "asc", "查询品牌", 2);

        Assert.Equal(5, count);
        Assert.Equal(new object[] { 3, 4 }, page.Rows.Cast<DataRow>().Select(r => r["ID"]));
    }

    [Fact]
    public void ThePagingHelperPagesASubQuery()
    {
        StandInDb.PutRows("MK_ARTICLE", Ids(1, 2, 3, 4, 5));
        // The same helper is used through the XFrame paging interface, whose overload returns the
        // count through out.
        XFrame.DAO.DB.IPageDataHandle handle = new DataHandleHelper();

        // Page 3 with a page size of 2 over five rows leaves only id 5. The parenthesised
        // sub-query is paged like a view.
        DataTable page = handle.GetDataObject("(select t.id from MK_ARTICLE t)", out int count, 3, "", "id", "asc", "查询文章", 2);

        Assert.Equal(5, count);
        Assert.Equal(5, page.Rows.Cast<DataRow>().Single()["ID"]);
    }
}
