using System;
using ImpProSimDLLNet;
using Xunit;

// The stand-in's interfaces, default interface and log are process-wide, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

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
