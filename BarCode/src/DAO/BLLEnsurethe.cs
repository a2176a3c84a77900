/*
 * Writes invoice bills and their items to a SQL Server database inside a single transaction. Save
 * opens a connection from the configured setting and inserts each bill, then that bill's items. It
 * commits only after every insert has run. Any exception is caught: its message is kept on Logger,
 * it is logged, and Save returns false. Execute builds a parameterized command from alternating
 * name/value arguments.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using BarCode.Entity;
using XFrame.Data;

namespace BarCode.DAO
{
    /// <summary>
    /// 开票单据写入开票系统的数据库(SQL Server，连接取自 AppUtil.EnsuretheDBSetting)：
    /// 表 EnsureThe 存单据，表 EnsureTheItem 存明细(以单号 XSDH 关联)，列名同实体属性名
    /// </summary>
    public class BLLEnsurethe
    {
        /// <summary>
        /// Holds only the last failure message. A later successful Save does not clear it.
        /// </summary>
        private readonly EnsuretheLogger _logger = new EnsuretheLogger();

        public EnsuretheLogger Logger
        {
            get { return _logger; }
        }

        /// <summary>
        /// 在一个事务里写入全部单据及明细，失败时回滚并记下错误
        /// </summary>
        public bool Save(List<EnsureThe> list)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(AppUtil.EnsuretheDBSetting.ToString()))
                {
                    conn.Open();
                    using (SqlTransaction tran = conn.BeginTransaction())
                    {
                        // An empty list commits an empty transaction and returns true. A null list
                        // throws and is reported as a failure.
                        foreach (EnsureThe bill in list)
                        {
                            Execute(conn, tran, "insert into EnsureThe(XSDH,KHDM,KHMC,BZ,DATE1,AMT,taxpayerno,invoiceunit,invoice_addr,invoice_tel,finance_tel,invoice_bank,invoice_bankno) values(@XSDH,@KHDM,@KHMC,@BZ,@DATE1,@AMT,@taxpayerno,@invoiceunit,@invoice_addr,@invoice_tel,@finance_tel,@invoice_bank,@invoice_bankno)",
                                "XSDH", bill.XSDH, "KHDM", bill.KHDM, "KHMC", bill.KHMC, "BZ", bill.BZ, "DATE1", bill.DATE1, "AMT", bill.AMT,
                                "taxpayerno", bill.taxpayerno, "invoiceunit", bill.invoiceunit, "invoice_addr", bill.invoice_addr, "invoice_tel", bill.invoice_tel,
                                "finance_tel", bill.finance_tel, "invoice_bank", bill.invoice_bank, "invoice_bankno", bill.invoice_bankno);
                            // Item rows take XSDH from the parent bill, not from the item. A null
                            // Items list throws, and the whole batch is undone.
                            foreach (EnsureTheItem item in bill.Items)
                            {
                                Execute(conn, tran, "insert into EnsureTheItem(XSDH,CPDM,cpmc,cpmc2,cpdw,tax_categorycode,cpsl,cpdj,hsdj,bhsje,se,hsje,sl,zkl,cpy,packnumber) values(@XSDH,@CPDM,@cpmc,@cpmc2,@cpdw,@tax_categorycode,@cpsl,@cpdj,@hsdj,@bhsje,@se,@hsje,@sl,@zkl,@cpy,@packnumber)",
                                    "XSDH", bill.XSDH, "CPDM", item.CPDM, "cpmc", item.cpmc, "cpmc2", item.cpmc2, "cpdw", item.cpdw, "tax_categorycode", item.tax_categorycode,
                                    "cpsl", item.cpsl, "cpdj", item.cpdj, "hsdj", item.hsdj, "bhsje", item.bhsje, "se", item.se, "hsje", item.hsje, "sl", item.sl,
                                    "zkl", item.zkl, "cpy", item.cpy, "packnumber", item.packnumber);
                            }
                        }
                        // If anything throws before this point, disposing the uncommitted
                        // transaction at the end of the using block rolls back every insert
                        // already made.
                        tran.Commit();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Only the message is kept for the caller; the full exception goes to the logger.
                _logger.EMessages = ex.Message;
                JLogger.Current.Error("BLLEnsurethe.Save", ex.Message, ex);
                return false;
            }
        }

        private static void Execute(SqlConnection conn, SqlTransaction tran, string sql, params object[] nameValues)
        {
            using (SqlCommand cmd = new SqlCommand(sql, conn, tran))
            {
                // Arguments alternate name, value: index 0 is a name and index 1 its value. "@" is
                // prepended to match the SQL placeholders. A null value becomes DBNull.Value,
                // because a plain null would leave the parameter unsupplied and fail the command.
                for (int i = 0; i < nameValues.Length; i += 2)
                    cmd.Parameters.AddWithValue("@" + nameValues[i], nameValues[i + 1] ?? DBNull.Value);
                cmd.ExecuteNonQuery();
            }
        }
    }

    /// <summary>
    /// 写入开票系统时的错误信息
    /// </summary>
    public class EnsuretheLogger
    {
        public string EMessages { get; set; }
    }
}
