/*
 * A line id and the new Sequence_No written to it by the reorder update.
 */
namespace VeldaLor.Models.Entity
{
    public class TAndCSequenceNo
    {
        public int TAndC_Detail_Id { get; set; }
        public int Sequence_No { get; set; }
    }
}
