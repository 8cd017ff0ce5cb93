/*
 * Passes whenever PremierProgramme.Main returns without throwing; nothing else is asserted.
 */
using Xunit;

namespace Uninstall.Tests
{
    public class PremierProgrammeTests
    {
        [Fact]
        public void Main_ParsesTheBookDescription()
        {
            PremierProgramme.Main();
        }
    }
}
