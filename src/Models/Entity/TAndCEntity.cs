/*
 * One terms-and-conditions line; each property binds to the same-named SQL parameter.
 */
namespace VeldaLor.Models.Entity
{
    public class TAndCEntity
    {
        public int TAndC_Detail_Id { get; set; }
        public int TAndC_Header_Id { get; set; }
        public int Sequence_No { get; set; }
        public string Description { get; set; }
    }
}
