using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Example;
using Move;
using UniViewController;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Each test starts the game from a reset engine, with the start's own scenes, and reads what
    /// Debug.Log and the stand-ins print. Points are screen points at camera size 5.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        protected const string PressStart = "press 540 192";
        protected const string DragToFinish = "drag 540 1700";
        protected const string DragToObstacle = "drag 924 960";

        static readonly TextWriter StandardOutput = Console.Out;
        readonly StringWriter log = new StringWriter();

        protected GameTest()
        {
            Engine.Reset();
            Scenes.Register();
            Console.SetOut(log);
            Engine.Start();
            Engine.RunFrames(1);
        }

        public void Dispose()
        {
            Console.SetOut(StandardOutput);
        }

        protected string Log
        {
            get { return log.ToString(); }
        }

        protected static string Screen
        {
            get { return Program.Describe(); }
        }

        protected static void Run(params string[] lines)
        {
            foreach (var line in lines)
            {
                Assert.True(Program.Execute(line, paced: false), line);
            }
        }

        /// <summary>
        /// Settings saved and the tutorial done: the level list is open over the main menu.
        /// </summary>
        protected static void OpenLevels()
        {
            PrefsManager.SetFirstLaunchPerformed();
            PrefsManager.SetTutorialCompleted();
            Run("wait 1.1", "click Play");
        }

        /// <summary>
        /// Opens the level over the level list, as selecting its item does.
        /// </summary>
        protected static void OpenLevel(int number)
        {
            OpenLevels();
            NavigationController.Instance.Push(new ViewControllerInfo("Level" + number));
            Engine.RunFrames(1);
        }

        /// <summary>
        /// Press in the start box and wait for Go.
        /// </summary>
        protected static void StartLevel()
        {
            Run(PressStart, "wait 2.6");
        }

        protected static T Find<T>(string name = null) where T : Component
        {
            return SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(root => root.GetComponentsInChildren<T>())
                .First(component => name == null || component.gameObject.name == name);
        }

        protected static T Field<T>(object target, string name)
        {
            for (var type = target.GetType(); ; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null)
                {
                    return (T)field.GetValue(target);
                }
            }
        }
    }
}
