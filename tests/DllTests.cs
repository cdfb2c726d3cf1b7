using ImpProSimDLLNet;
using Xunit;

namespace ImpProSimDLLNet.Tests
{
    public class DllTests
    {
        [Fact]
        public void GetDllVersionReturnsTheStandInsVersion()
        {
            string szDllVersion = "";
            Assert.Equal(0u, ImpProDLL.Imp_GetDllVersion(ref szDllVersion));
            Assert.NotEmpty(szDllVersion);
        }
    }
}
