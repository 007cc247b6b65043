/*
 * Reads one value from Gy_ProcPrice for a material, process and resource pair. The subclass adds a
 * shorter overload that always asks for the unit price.
 */
namespace DAL
{
    using System.Data;
    using System.Data.SqlClient;

    /// <summary>
    /// 工价库：按物料、工序、资源取工价（资源没有单独定价时取资源为 0 的价格）
    /// </summary>
    public class ClsGy_ProcPrice_Ctl
    {
        //bPrice：true 取单价，false 取小时定额
        public double LoadProcPrice(long HMaterID, long HProcID, long HSourceID, bool bPrice)
        {
            // Both the given resource and 0 qualify, and the descending sort puts the exact match
            // first. For HSourceID 5, a row with 5 beats a row with 0; with HSourceID 0, only the
            // 0 row can match.
            DataSet ds = new SQLHelper.ClsCN().RunProcReturn("select top 1 HPrice,HFixPrice from Gy_ProcPrice where HMaterID=@HMaterID and HProcID=@HProcID and HSourceID in (@HSourceID,0) order by HSourceID desc", "Gy_ProcPrice",
                new SqlParameter("@HMaterID", HMaterID), new SqlParameter("@HProcID", HProcID), new SqlParameter("@HSourceID", HSourceID));
            // No row and a failed query both give 0, so a missing price looks the same as a price
            // of 0.
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                return 0;
            }
            return Pub_Class.ClsPub.isDoule(ds.Tables[0].Rows[0][bPrice ? "HPrice" : "HFixPrice"]);
        }
    }

    public class ClsIF_ProcPrice_Ctl : ClsGy_ProcPrice_Ctl
    {
        /// <summary>
        /// This overload always passes true, so it returns HPrice rather than HFixPrice.
        /// </summary>
        public double LoadProcPrice(long HMaterID, long HProcID, long HSourceID)
        {
            return LoadProcPrice(HMaterID, HProcID, HSourceID, true);
        }
    }
}
