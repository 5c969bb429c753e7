using System;
using System.IO;
using Xunit;

namespace Tests
{
    public class ExampleTests
    {
        [Fact]
        public void ExampleRunsEverySection()
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            int code;
            try { code = Example.Program.Main(); }
            finally { Console.SetOut(console); }

            var text = output.ToString();
            Assert.Equal(0, code);
            Assert.Contains("Start: raising 'Game Started'", text);
            Assert.Contains("heard by 'Score Keeper': score is 3", text);
            Assert.Contains("condition 'Score reached three' is met (score 3)", text);
            Assert.Contains("'Score System' running: False", text);
        }
    }
}
