/*
 * Invokes Program.Main by reflection with console output captured, and checks that without the
 * board software it prints its banner and error, returns -4 and creates no read data.txt.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace TofCalWriter.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void MainExitsWithMinus4WhenBoardSoftwareIsMissing()
        {
            // Deleting first means the final File.Exists check reflects this run, not a file left
            // by an earlier one.
            File.Delete("read data.txt");
            var output = new StringWriter();
            Console.SetOut(output);
            MethodInfo main = Assembly.Load("TofCalWriter").GetType("TofCalWriter.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);

            Assert.Equal(-4, main.Invoke(null, null));
            // Removing carriage returns lets the comparison pass whether WriteLine emits \r\n or
            // \n.
            Assert.Equal("Tof Cal Reader v0.1\nCan't find Simmian SW.\n", output.ToString().Replace("\r", ""));
            Assert.False(File.Exists("read data.txt"));
        }
    }
}
