/*
 * Holds ST_INFO entries with a count, a CurrentInfoRequest byte and a partial-point flag; the list
 * starts null.
 */
namespace ImpProSimDLLNet
{
    public class ST_INFO_REQUEST
    {

        public ST_INFO_REQUEST()
        {
            InfoList = null;
        }


        public byte InfoRequestCount;
        public byte CurrentInfoRequest;
        public bool IsAppPartialPointSupport;
        public ST_INFO[] InfoList;
    }
}
