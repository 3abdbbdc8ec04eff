/*
 * Registers each screen and level as a named scene whose builder runs when Engine loads that name,
 * creating its objects and wiring them the way scene files would. Builders make objects through
 * Root, Child, Box, Label and AddButton, then fill serialized fields by name through Set. Every
 * level shares one layout. What varies by number is the Level or Level0 script, the ball type and
 * the plugin, whose own fields FillPlugin fills by their type. Program calls Register once, before
 * Engine.Start.
 */
using System;
using System.Linq;
using System.Reflection;
using DefaultNamespace;
using Main;
using Move;
using TMPro;
using UniViewController;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The build's scenes, built in code in place of the scene files: the objects and serialized
    /// fields the scripts use, and nothing for looks. World layout of every level, at camera size 5
    /// on a 1080 x 1920 screen (192 points a unit, the centre at 540, 960): start box at (0, -4),
    /// finish line at (0, 4), an obstacle at (2, 0).
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// Levels run from 0 up to this number inclusive, so 31 level scenes are registered and no
        /// LevelN scene exists beyond it.
        /// </summary>
        public const int LastLevel = 30;

        public static void Register()
        {
            // The base scene holds only the NavigationController, and its firstViewControllerName
            // makes that controller push Splash as the first screen.
            Engine.AddScene("Base", () => Set(Root("Navigation").AddComponent<NavigationController>(), "firstViewControllerName", "Splash"));
            Engine.AddScene("Splash", () => Root("Splash").AddComponent<SplashViewController>());
            Engine.AddScene("Main", BuildMain);
            Engine.AddScene("Levels", BuildLevels);
            Engine.AddScene("Settings", BuildSettings);
            Engine.AddScene("NoNewLevels", BuildNoNewLevels);
            for (var number = 0; number <= LastLevel; number++)
            {
                // A for loop's variable is one variable shared by every pass. Without this copy,
                // each builder would read it after the loop had ended and build level 31.
                var levelNumber = number;
                Engine.AddScene("Level" + number, () => BuildLevel(levelNumber));
            }
        }

        static void BuildMain()
        {
            var main = Root("Main").AddComponent<MainViewController>();
            // The main screen's info dialog is a hidden child of it, handed to MainViewController
            // through its levelInfoDialog field.
            Set(main, "levelInfoDialog", InfoDialog(main.transform));
            AddButton(main.transform, "Play", main.OnMainButtonClick);
            AddButton(main.transform, "Settings", main.OnSettingsButtonClick);
            AddButton(main.transform, "Leaderboards", main.OnLeaderBoardsButtonClick);
        }

        static void BuildSettings()
        {
            var camera = MainCamera();
            var settings = Root("Settings").AddComponent<SettingsViewController>();
            var slider = Child(settings.transform, "Slider").AddComponent<Slider>();
            // The camera's size follows the slider as it moves, before Save is clicked.
            slider.onValueChanged.AddListener(size => camera.orthographicSize = size);
            Set(settings, "mainCamera", camera);
            Set(settings, "slider", slider);
            Set(settings, "descriptionText", Label(settings.transform, "Description", null));
            AddButton(settings.transform, "Save", settings.OnSaveButtonClick);
        }

        static void BuildLevels()
        {
            var levels = Root("Levels").AddComponent<LevelsViewController>();
            Set(levels, "levelContainer", Child(levels.transform, "Container"));
            var prefabs = Child(levels.transform, "Prefabs");
            // The prefab holder is inactive, so the LevelItem template under it is not shown and
            // is left out by Program's Visible, which keeps only objects active in the hierarchy.
            prefabs.SetActive(false);
            var item = Child(prefabs.transform, "LevelItem").AddComponent<LevelItem>();
            item.gameObject.AddComponent<Button>();
            Set(item, "levelNumberText", Label(item.transform, "Number", null));
            Set(item, "levelTimeText", Label(item.transform, "Time", null));
            Set(levels, "levelItem", item);
            AddButton(levels.transform, "Back", levels.Finish);
        }

        static void BuildNoNewLevels()
        {
            var screen = Root("NoNewLevels").AddComponent<NoNewLevelsViewController>();
            Set(screen, "text", Label(screen.transform, "Text", null));
            // These two buttons and the Rate button get no listener here; they are only handed to
            // NoNewLevelsViewController's fields.
            Set(screen, "rateButton", AddButton(screen.transform, "Rate", null));
            Set(screen, "levelsButton", AddButton(screen.transform, "Levels", null));
        }

        static void BuildLevel(int number)
        {
            var camera = MainCamera();
            // The camera is placed before CameraShaker is added to its object, so the origin the
            // shaker records in Awake is already this position.
            camera.transform.position = new Vector3(0f, 0f, -10f);
            // Level 0 gets the Level0 script and, just below, its two extra message texts; every
            // other number gets Level.
            var level = number == 0 ? Root("Level").AddComponent<Level0>() : Root("Level").AddComponent<Level>();
            level.LevelNumber = number;
            if (number == 0)
            {
                Set(level, "messageText", Child(level.transform, "Message1").AddComponent<TextMeshPro>());
                Set(level, "message2Text", Child(level.transform, "Message2").AddComponent<TextMeshPro>());
            }
            var panel = Child(level.transform, "GameInfoPanel").AddComponent<GameInfoPanel>();
            panel.MessageText = Child(panel.transform, "Message").AddComponent<TextMeshPro>();
            panel.CurrentTimeText = Child(panel.transform, "CurrentTime").AddComponent<TextMeshPro>();
            panel.BestTimeText = Child(panel.transform, "BestTime").AddComponent<TextMeshPro>();
            Set(level, "GameInfoPanel", panel);
            Set(level, "CameraShaker", camera.gameObject.AddComponent<CameraShaker>());

            var startBox = Box("StartBox", 0f, -4f, 2f, 1f);
            // The start box is a trigger, so the ball can overlap it, while the finish line and
            // the obstacle are solid colliders.
            startBox.isTrigger = true;
            Set(level, "StartBoxCollider", startBox);
            var finishLine = Box("FinishLine", 0f, 4f, 5.6f, 0.2f);
            finishLine.gameObject.AddComponent<LineRenderer>();
            Set(level, "WinCollider", finishLine);
            // No field refers to the obstacle; it acts only through its collider.
            Box("Obstacle", 2f, 0f, 0.5f, 0.5f);

            var ball = Box("Ball", 0f, -4f, 1f, 1f).gameObject;
            // The ball's 1 x 1 box is scaled by 0.3, so it is 0.3 units a side in the world, about
            // 58 points at 192 points a unit.
            ball.transform.localScale = new Vector3(0.3f, 0.3f, 1f);
            ball.AddComponent<SpriteRenderer>();
            // Being kinematic, the ball is not moved by physics forces; its scripts move it.
            ball.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            // Levels 20 to 30 get SizeChangingMovingBall and levels 0 to 19 get MovingBall; either
            // way the field named Level is set to this level.
            Set(number >= 20 ? ball.AddComponent<SizeChangingMovingBall>() : ball.AddComponent<MovingBall>(), "Level", level);

            // The result dialog is a root object of its own and starts hidden, until ShowAsWin or
            // ShowAsFail activates it.
            var dialog = Root("LevelResultDialog").AddComponent<LevelResultDialog>();
            var mark = Child(dialog.transform, "NewBestTime");
            Label(mark.transform, "Text", "New best time!");
            Set(dialog, "newBestTimeMark", mark);
            Set(dialog, "retryButton", AddButton(dialog.transform, "Retry", null));
            Set(dialog, "nextButton", AddButton(dialog.transform, "Next", null));
            Set(dialog, "levelsButton", AddButton(dialog.transform, "Levels", null));
            dialog.gameObject.SetActive(false);
            Set(level, "LevelResultDialog", dialog);

            // The plugin class is looked up by name in the assembly that holds Level. For 18 that
            // is Move.Level18Plugin if it exists, and any number without such a class falls back
            // to BasicLevelPlugin.
            var pluginType = typeof(Level).Assembly.GetType("Move.Level" + number + "Plugin") ?? typeof(BasicLevelPlugin);
            var plugin = (LevelPlugin)Root(pluginType.Name).AddComponent(pluginType);
            Set(level, "LevelPlugin", plugin);
            // Each level builds a second info dialog under the level object for the plugin's
            // LevelInfoDialog field.
            FillPlugin(plugin, InfoDialog(level.transform));
        }

        /// <summary>
        /// Fills a plugin's serialized fields by their type: lists with two objects of their kind, off
        /// the ball's way.
        /// </summary>
        static void FillPlugin(LevelPlugin plugin, LevelInfoDialog infoDialog)
        {
            // Only non-public instance fields declared on the plugin's own class are visited. A
            // field whose type is none of those below and is not generic keeps its value.
            foreach (var field in plugin.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                var type = field.FieldType;
                if (type == typeof(LevelInfoDialog))
                {
                    field.SetValue(plugin, infoDialog);
                }
                else if (type == typeof(Animation))
                {
                    // The Animation part is disabled, so it does not run when the level loads.
                    var animation = Part(typeof(Animation), -2f, 3f);
                    ((Animation)animation).enabled = false;
                    field.SetValue(plugin, animation);
                }
                else if (type.IsGenericType)
                {
                    // A generic field is created as its own type through a parameterless
                    // constructor and filled as an IList. Its two parts sit at (-2, -2) and (-2,
                    // 1), left of the ball's path at x 0.
                    var list = (System.Collections.IList)Activator.CreateInstance(type);
                    list.Add(Part(type.GetGenericArguments()[0], -2f, -2f));
                    list.Add(Part(type.GetGenericArguments()[0], -2f, 1f));
                    field.SetValue(plugin, list);
                }
            }
            // For BasicLevelPlugin, the three animators sit at x -2. The Rotater targets 90
            // degrees about z, the Scaler 2 x 2 and the Translater (-2, 3), each with loop on and
            // loopDelaySecs 0.5.
            if (plugin is BasicLevelPlugin)
            {
                var rotater = (Rotater)Part(typeof(Rotater), -2f, -2f);
                var scaler = (Scaler)Part(typeof(Scaler), -2f, 0f);
                var translater = (Translater)Part(typeof(Translater), -2f, 2f);
                Set(rotater, "destinationRotation", new Vector3(0f, 0f, 90f));
                Set(scaler, "destionationScale", new Vector3(2f, 2f, 1f));
                Set(translater, "destinationPosition", new Vector3(-2f, 3f, 0f));
                new Component[] { rotater, scaler, translater }.ToList().ForEach(animator =>
                {
                    Set(animator, "loop", true);
                    Set(animator, "loopDelaySecs", 0.5f);
                });
                // The animators start when the plugin raises onLevelStart and stop when it raises
                // onLevelEnd.
                Set(plugin, "onLevelStart", Event(rotater.StartAnimation, scaler.StartAnimation, translater.StartAnimation));
                Set(plugin, "onLevelEnd", Event(rotater.StopAnimation, scaler.StopAnimation, translater.StopAnimation));
                Set(plugin, "messageStringIdentifier", "tutorial_5");
            }
            // Level 18 also gets two trigger lines across the field, at y -1 and y 1, each calling
            // one of the plugin's handlers.
            if (plugin is Level18Plugin level18)
            {
                BlueLine(-1f, level18.OnLeftBLueLineTriggered);
                BlueLine(1f, level18.OnRightBLueLineTriggered);
            }
        }

        static void BlueLine(float y, UnityAction action)
        {
            // The line is 5.6 units wide like the finish line, and 0.05 thick.
            var line = Box("BlueLine", 0f, y, 5.6f, 0.05f);
            line.isTrigger = true;
            var listener = line.gameObject.AddComponent<TriggerListener>();
            Set(listener, "oneTimeTrigger", false);
            Set(listener, "onTriggerEnter", Event(action));
        }

        /// <summary>
        /// An object with a component of the given type; a star or an animation gets the LocalRotater
        /// it needs, a body waits as static.
        /// </summary>
        static Component Part(Type type, float x, float y)
        {
            var part = Root(type.Name);
            part.transform.position = new Vector3(x, y, 0f);
            var component = part.AddComponent(type);
            // Translater and Animation parts get a LocalRotater. The check below disables a
            // LocalRotater however it came onto the object, so no part spins at load.
            if (type == typeof(Translater) || type == typeof(Animation))
            {
                part.AddComponent<LocalRotater>();
            }
            if (part.GetComponent<LocalRotater>() != null)
            {
                part.GetComponent<LocalRotater>().enabled = false;
            }
            // A Rigidbody2D part is made static, so it stays where it is placed.
            if (component is Rigidbody2D body)
            {
                body.bodyType = RigidbodyType2D.Static;
            }
            return component;
        }

        static LevelInfoDialog InfoDialog(Transform parent)
        {
            // The dialog starts hidden; LevelInfoDialog.Show sets its text and activates it, and
            // OK hides it again.
            var dialog = Child(parent, "InfoDialog").AddComponent<LevelInfoDialog>();
            Set(dialog, "messageText", Label(dialog.transform, "Message", null));
            AddButton(dialog.transform, "OK", () => dialog.gameObject.SetActive(false));
            dialog.gameObject.SetActive(false);
            return dialog;
        }

        static Camera MainCamera()
        {
            var camera = Root("Main Camera");
            // The MainCamera tag is what Unity's Camera.main looks for.
            camera.tag = "MainCamera";
            return camera.AddComponent<Camera>();
        }

        static BoxCollider2D Box(string name, float x, float y, float width, float height)
        {
            var box = Root(name);
            box.transform.position = new Vector3(x, y, 0f);
            var collider = box.AddComponent<BoxCollider2D>();
            collider.size = new Vector2(width, height);
            return collider;
        }

        static Button AddButton(Transform parent, string label, UnityAction action)
        {
            var button = Child(parent, label).AddComponent<Button>();
            // Both the button's object and its Label text carry the label, and Program's click
            // command matches either one, ignoring case.
            Label(button.transform, "Label", label);
            if (action != null)
            {
                button.onClick.AddListener(action);
            }
            return button;
        }

        static Text Label(Transform parent, string name, string text)
        {
            var label = Child(parent, name).AddComponent<Text>();
            // A null text is allowed; Program's Describe skips empty texts.
            label.text = text;
            return label;
        }

        static UnityEvent Event(params UnityAction[] actions)
        {
            var unityEvent = new UnityEvent();
            // Listeners are added in the order given, so they run in that order.
            actions.ToList().ForEach(unityEvent.AddListener);
            return unityEvent;
        }

        static GameObject Root(string name)
        {
            return new GameObject(name);
        }

        static GameObject Child(Transform parent, string name)
        {
            var child = new GameObject(name);
            child.transform.SetParent(parent);
            return child;
        }

        /// <summary>
        /// Sets a serialized field, as the scene file would.
        /// </summary>
        static void Set(object target, string name, object value)
        {
            // Type.GetField does not return private fields declared on a base class, so the search
            // climbs BaseType until some class declares the name. A name that no class in the
            // chain declares ends in a NullReferenceException once BaseType runs out.
            var type = target.GetType();
            FieldInfo field;
            while ((field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) == null)
            {
                type = type.BaseType;
            }
            field.SetValue(target, value);
        }
    }
}
