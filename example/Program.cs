using System;

namespace SpaceRocks.Example
{
    /// <summary>
    /// The start: hands the game to the plug-in stand-in, which reads commands from standard input.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Silverlight.Host.Loop(new App(), Console.In, Console.Out);
        }
    }
}
