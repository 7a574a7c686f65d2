using System.Threading.Tasks;
using BlazorApp.Logic;
using BlazorApp.Pages;
using Xunit;

namespace BlazorApp.Tests
{
    public class PageTests
    {
        [Fact]
        public async Task RunSolvesEachPreset()
        {
            var page = new Index();
            var logic = new PageLogic(page);
            logic.LoadPreset_MaxExp();
            await logic.Run();
            Assert.Contains("Success: ($ite", page.outText);
            logic.LoadPreset_RegexLin();
            await logic.Run();
            Assert.Contains("Success: ($eval", page.outText);
            logic.LoadPreset_RegexLog();
            await logic.Run();
            Assert.Contains("Success: ($eval", page.outText);
        }
    }
}
