/*
 * Runs the terms-and-conditions SQL against MySQL. It reads headers and their lines into
 * DataTables, and inserts, updates, deletes or reorders rows, reporting each write as a
 * BaseResponse. Every public method opens its own connection through Open and builds a command
 * whose parameters come from the argument object's properties. Only TAndC_Master_Save runs several
 * statements under one transaction. HeaderSql and DetailSql pick INSERT for a zero id and UPDATE
 * for any other id.
 */
using MySqlConnector;
using VeldaLor.Models.Entity;
using VeldaLor.Response;
using System.Data;
using System.Reflection;

namespace VeldaLor.Models.DataModel
{
    public class TermsAndConditionDL
    {
        private readonly string ConnectionString;

        public TermsAndConditionDL(string connectionString)
        {
            ConnectionString = connectionString;
        }
        public DataTable TAndC_Header_Get(TAndCFilter objData)
        {
            // A filter id of 0 makes the first test true for every row, so all headers come back;
            // an id of 5 returns only header 5.
            return Fill("SELECT * FROM TAndC_Header WHERE @TAndC_Header_Id = 0 OR TAndC_Header_Id = @TAndC_Header_Id", objData);
        }
        public DataTable TAndC_Details_Get(TAndCFilter objData)
        {
            // Rows come back by Sequence_No, so a line saved with 1 precedes one saved with 2,
            // whatever order they were inserted in.
            return Fill("SELECT * FROM TAndC_Detail WHERE TAndC_Header_Id = @TAndC_Header_Id ORDER BY Sequence_No", objData);
        }
        public BaseResponse SaveTAndC_Header(TAndC_Header objData)
        {
            return Execute(HeaderSql(objData), objData, "Header saved");
        }
        public BaseResponse SaveTAndC_Detail(TAndCEntity objData)
        {
            return Execute(DetailSql(objData), objData, "Line saved");
        }
        public BaseResponse TAndC_Sequence_No_Update(TAndCSequenceNo objData)
        {
            // When no line has the given id, no row is affected and Result reports "No matching
            // record found".
            return Execute("UPDATE TAndC_Detail SET Sequence_No = @Sequence_No WHERE TAndC_Detail_Id = @TAndC_Detail_Id", objData, "Sequence number updated");
        }
        public BaseResponse TAndC_Header_Delete(TAndC_Header objData)
        {
            return Execute("DELETE FROM TAndC_Header WHERE TAndC_Header_Id = @TAndC_Header_Id", objData, "Header deleted");
        }
        // On any error the transaction is disposed uncommitted: nothing is kept.
        public BaseResponse TAndC_Master_Save(TAndC_Header objData)
        {
            using (MySqlConnection con = Open())
            using (MySqlTransaction tran = con.BeginTransaction())
            {
                // The header statement runs first because the line statements below need its key.
                MySqlCommand cmd = Command(con, tran, HeaderSql(objData), objData);
                int rows = cmd.ExecuteNonQuery();
                // For a new header, LastInsertedId supplies the generated key, which is written
                // back onto objData so the later statements use it.
                if (objData.TAndC_Header_Id == 0)
                    objData.TAndC_Header_Id = (int)cmd.LastInsertedId;
                // All old lines of the header are removed, so the saved list replaces the stored
                // one rather than merging with it; for a new header this matches nothing.
                Command(con, tran, "DELETE FROM TAndC_Detail WHERE TAndC_Header_Id = @TAndC_Header_Id", objData).ExecuteNonQuery();
                // A null Details list throws here, before the commit.
                foreach (TAndCEntity objDetail in objData.Details)
                {
                    // The old rows were just deleted, so the id is reset to 0 to make DetailSql
                    // choose INSERT; an UPDATE would match nothing.
                    objDetail.TAndC_Detail_Id = 0;
                    objDetail.TAndC_Header_Id = objData.TAndC_Header_Id;
                    Command(con, tran, DetailSql(objDetail), objDetail).ExecuteNonQuery();
                }
                tran.Commit();
                // Success is judged only by the rows the header statement affected, not by the
                // lines.
                return Result(rows, "Terms and conditions saved");
            }
        }
        private static string HeaderSql(TAndC_Header objData)
        {
            return objData.TAndC_Header_Id == 0
                ? "INSERT INTO TAndC_Header (Title) VALUES (@Title)"
                : "UPDATE TAndC_Header SET Title = @Title WHERE TAndC_Header_Id = @TAndC_Header_Id";
        }
        private static string DetailSql(TAndCEntity objData)
        {
            return objData.TAndC_Detail_Id == 0
                ? "INSERT INTO TAndC_Detail (TAndC_Header_Id, Sequence_No, Description) VALUES (@TAndC_Header_Id, @Sequence_No, @Description)"
                : "UPDATE TAndC_Detail SET Sequence_No = @Sequence_No, Description = @Description WHERE TAndC_Detail_Id = @TAndC_Detail_Id";
        }
        private MySqlConnection Open()
        {
            // The caller owns the opened connection and must dispose it, as every caller here does
            // with using.
            MySqlConnection con = new MySqlConnection(ConnectionString);
            con.Open();
            return con;
        }
        // Each property becomes the @parameter of its name; the SQL takes those it names.
        private static MySqlCommand Command(MySqlConnection con, MySqlTransaction tran, string sql, object objData)
        {
            // tran is null for single-statement calls, which then run outside any transaction.
            MySqlCommand cmd = new MySqlCommand(sql, con, tran);
            foreach (PropertyInfo objProperty in objData.GetType().GetProperties())
                cmd.Parameters.AddWithValue("@" + objProperty.Name, objProperty.GetValue(objData));
            return cmd;
        }
        private DataTable Fill(string sql, object objData)
        {
            DataTable dt = new DataTable();
            using (MySqlConnection con = Open())
                dt.Load(Command(con, null, sql, objData).ExecuteReader());
            return dt;
        }
        private BaseResponse Execute(string sql, object objData, string message)
        {
            using (MySqlConnection con = Open())
                return Result(Command(con, null, sql, objData).ExecuteNonQuery(), message);
        }
        private static BaseResponse Result(int rows, string message)
        {
            // For example, 1 affected row gives IsSuccess true with the caller's message, and 0
            // gives false with the not-found text.
            return new BaseResponse { IsSuccess = rows > 0, ClientMessage = rows > 0 ? message : "No matching record found" };
        }
    }
}
