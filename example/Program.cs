using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Threading;
using GooglePlayGames;
using Move;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The game's start: does Unity's part on the engine stand-in. Loads the base scene, runs frames
    /// paced to the wall clock and reads one command a line from standard input until it ends.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            PlayGamesPlatform.SignInSucceeds = args.Contains("--signed-in");
            Scenes.Register();
            Engine.Start();
            Engine.RunFrames(1);
            Console.WriteLine(Describe());

            // Frames go on while the next line is awaited.
            var lines = new BlockingCollection<string>();
            new Thread(() =>
            {
                string read;
                while ((read = Console.ReadLine()) != null)
                {
                    lines.Add(read);
                }
                lines.CompleteAdding();
            }) { IsBackground = true }.Start();

            while (!lines.IsCompleted)
            {
                if (!lines.TryTake(out var line))
                {
                    Engine.RunSeconds(Engine.FixedStep, paced: true);
                    continue;
                }
                if (!Execute(line, paced: true))
                {
                    Console.WriteLine("Cannot read: " + line);
                }
                Console.WriteLine(Describe());
            }
        }

        /// <summary>
        /// press X Y, drag X Y, jump X Y, release, click NAME, slide V, wait S. False for a line it
        /// cannot read.
        /// </summary>
        public static bool Execute(string line, bool paced)
        {
            var words = line.Trim().Split(' ', 2);
            var numbers = words.Length < 2 ? new float[0] : words[1].Split(' ').Select(word => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out var number) ? number : float.NaN).ToArray();
            var isPoint = numbers.Length == 2 && !numbers.Any(float.IsNaN);
            var isNumber = numbers.Length == 1 && !float.IsNaN(numbers[0]);
            switch (words[0])
            {
                case "press" when isPoint:
                    Engine.Press(numbers[0], numbers[1]);
                    break;
                case "jump" when isPoint:
                    Engine.Move(numbers[0], numbers[1]);
                    break;
                case "drag" when isPoint:
                    Drag(numbers[0], numbers[1], paced);
                    break;
                case "release" when words.Length == 1:
                    Engine.Release();
                    break;
                case "click" when words.Length == 2:
                    var button = Visible<Button>().FirstOrDefault(candidate => IsNamed(candidate.gameObject, words[1]));
                    if (button == null)
                    {
                        return false;
                    }
                    button.onClick.Invoke();
                    break;
                case "slide" when isNumber && Visible<Slider>().Any():
                    Visible<Slider>().First().value = numbers[0];
                    break;
                case "wait" when isNumber:
                    Engine.RunSeconds(numbers[0], paced);
                    return true;
                default:
                    return false;
            }
            Engine.RunSeconds(Engine.FixedStep, paced);
            return true;
        }

        /// <summary>
        /// The pointer glides there at 20 points a frame, slowly enough that the ball is not too fast.
        /// </summary>
        static void Drag(float x, float y, bool paced)
        {
            const float PointsPerFrame = 20f;
            while (true)
            {
                var from = Input.mousePosition;
                var distance = (float)Math.Sqrt((x - from.x) * (x - from.x) + (y - from.y) * (y - from.y));
                if (distance <= PointsPerFrame)
                {
                    Engine.Move(x, y);
                    return;
                }
                Engine.Move(from.x + (x - from.x) * PointsPerFrame / distance, from.y + (y - from.y) * PointsPerFrame / distance);
                Engine.RunSeconds(Engine.FixedStep, paced);
            }
        }

        static bool IsNamed(GameObject gameObject, string name)
        {
            return string.Equals(gameObject.name, name, StringComparison.OrdinalIgnoreCase)
                || gameObject.GetComponentsInChildren<Text>().Any(label => string.Equals(label.text, name, StringComparison.OrdinalIgnoreCase));
        }

        static T[] Visible<T>() where T : Component
        {
            return SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(root => root.GetComponentsInChildren<T>())
                .Where(component => component.gameObject.activeInHierarchy).ToArray();
        }

        /// <summary>
        /// The active scene's name and the texts it shows; a red or green text is marked so.
        /// </summary>
        public static string Describe()
        {
            var texts = Visible<Component>().Select(component =>
                component is Text text ? text.text
                : component is TextMeshPro textMeshPro && !string.IsNullOrEmpty(textMeshPro.text)
                    ? textMeshPro.text + (textMeshPro.color.Equals(GameColor.Red) ? " (red)" : textMeshPro.color.Equals(GameColor.Green) ? " (green)" : "")
                    : null);
            return "[" + SceneManager.GetActiveScene().name + "] " + string.Join(" | ", texts.Where(text => !string.IsNullOrEmpty(text)));
        }
    }
}
