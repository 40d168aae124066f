// Stand-in for RhinoCommon's Rhino.Input.RhinoGet: answers come from the script, else the console.
using System;
using System.Globalization;
using Rhino.Commands;

namespace Rhino.Input
{
    public static class RhinoGet
    {
        public static Result GetString(string prompt, bool acceptNothing, ref string outputString)
        {
            var answer = Answer(prompt, outputString);
            if (answer == null)
                return Result.Cancel;
            // acceptNothing is ignored here: an empty answer gives Result.Nothing even when it is
            // false, which RhinoCommon would not accept.
            if (answer.Length == 0)
                return Result.Nothing;
            outputString = answer;
            return Result.Success;
        }

        public static Result GetNumber(string prompt, bool acceptNothing, ref double outputNumber)
        {
            var answer = Answer(prompt, outputNumber.ToString(CultureInfo.InvariantCulture));
            if (answer == null)
                return Result.Cancel;
            if (answer.Length == 0)
                return Result.Nothing;
            if (!double.TryParse(answer, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
            {
                RhinoApp.WriteLine($"Not a number: {answer}");
                return Result.Failure;
            }
            outputNumber = number;
            return Result.Success;
        }

        /// <summary>The next queued answer, else a line read after the prompt; null at end of input.</summary>
        static string Answer(string prompt, string current)
        {
            var shown = string.IsNullOrEmpty(current) ? prompt : $"{prompt} <{current}>";
            if (RhinoApp.Answers.TryDequeue(out var answer))
            {
                if (RhinoApp.Echo)
                    Console.WriteLine($"{shown}: {answer}");
                return answer;
            }
            Console.Write($"{shown}: ");
            return Console.ReadLine()?.Trim();
        }
    }
}
