/*
 * Holds resId, skiveNr, startLagNr and an upload flag next to a ResultatViewElTgtVerification
 * object. The constructor zeroes the numbers, clears upload and creates a new verification object.
 */
using SyneTro;

namespace VelneVel
{
    public class SiusResult
    {
        public int resId { get; set; }
        public int skiveNr { get; set; }
        public uint startLagNr { get; set; }
        public bool upload { get; set; }
        public ResultatViewElTgtVerification elTgtResInfo { get; set; }

        public SiusResult()
        {
            resId = 0;
            skiveNr = 0;
            startLagNr = 0;
            upload = false;
            elTgtResInfo = new ResultatViewElTgtVerification();
        }
    }
}
