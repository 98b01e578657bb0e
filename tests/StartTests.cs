/*
 * Runs the sample program end to end with arguments "3", "1" and "0" and checks that it exits with
 * 0 and prints the player and guest positions and the money. Console output is redirected into a
 * string and put back in a finally block, so a failing run still restores the console for later
 * tests.
 */
using System;
using System.IO;
using Xunit;

namespace Tests
{
    public class StartTests : World
    {
        [Fact]
        public void TheStartRunsTheSceneAndPrintsPlayerGuestsAndMoney()
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                Assert.Equal(0, Example.Program.Main(new[] { "3", "1", "0" }));
            }
            finally
            {
                Console.SetOut(console);
            }
            var text = output.ToString();
            Assert.Contains("Player at (12.75, 0.00, 0.00)", text);
            Assert.Contains("Guest(Clone) at (11.84, 0.00, 0.00), 11.8", text);
            Assert.Contains("Money: 100.000", text);
        }
    }
}
