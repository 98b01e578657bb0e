/*
 * Checks small visual and feedback components by building scenes with the World helpers and then
 * driving time through Host before asserting on transforms, drawn GUI lines and counters. Each
 * test creates its objects with Go, Add and Make, then calls Host.Frame or Host.Run so that Start,
 * Update and coroutines run before the checks. Objects created inactive get their fields first and
 * are activated afterwards, so the components already see the configured values when they wake.
 * The taptic and activation checks compare against a count read at the start rather than against
 * zero.
 */
using System.Linq;
using _Core.Scripts.QueueCollector;
using Facebook.Unity;
using Facebook.Unity.Example;
using UnityEngine;
using UnityEngine.iOS;
using UnityEngine.PlayerLoop;
using Xunit;

namespace Tests
{
    public class EffectTests : World
    {
        [Fact]
        public void SpawnAndTriggerAnimationsScaleUpAndSettle()
        {
            // Both objects start inactive so the private fields passed to Add are set before the
            // components wake; activating them together puts both animations on the same clock.
            var spawn = Go("Spawn", active: false);
            spawn.transform.position = new Vector3(1, 2, 3);
            spawn.transform.localScale = Vector3.one * 2;
            Add<AnimSpawn>(spawn, ("timeSpawn", 1f), ("_jumpPower", 2f));
            var pop = Go("Pop", active: false);
            Add<TriggerAnimation>(pop, ("maxScale", 2f), ("maxScaleTime", 0.2f), ("endScaleTime", 0.2f));
            spawn.SetActive(true);
            pop.SetActive(true);
            // At 0.2 s the pop has finished its 0.2 s rise to maxScale 2. By 0.5 s it has used its
            // 0.2 s end phase to return to scale one, while the spawn is still mid-jump: below its
            // configured scale of 2 and lifted above y 2.5.
            Host.Run(0.2f);
            Assert.Equal(Vector3.one * 2, pop.transform.localScale);
            Host.Run(0.3f);
            Assert.InRange(spawn.transform.localScale.x, 0.1f, 1.99f);
            Assert.True(spawn.transform.position.y > 2.5f);
            Assert.Equal(Vector3.one, pop.transform.localScale);
            // After 1.1 s in total the one-second spawn must have restored the configured scale
            // and the original position exactly.
            Host.Run(0.6f);
            Assert.Equal(Vector3.one * 2, spawn.transform.localScale);
            Assert.Equal(new Vector3(1, 2, 3), spawn.transform.position);
        }

        [Fact]
        public void FacingSortingAndSmallEffects()
        {
            // The MainCamera tag is how the facing components find the camera, and the tilt makes
            // its forward vector differ from the world axes.
            var camera = Go("Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            camera.transform.eulerAngles = new Vector3(10, 30, 0);
            var billboard = Make<LookAtCam>();
            var label = Make<LookCamera>();
            var start = Go("Start");
            start.transform.position = new Vector3(5, 0, 0);
            var sort = Make<SortPlacement>(("_space", 2f), ("_start", start.transform));
            // Three placements laid out from the start point's x of 5, stepping down by the space
            // of 2, give 5, 3 and 1.
            for (int i = 0; i < 3; i++)
            {
                Go("Placement", sort.transform);
            }
            var max = Make<MaxFx>(("maxFxObject", Go("Max", active: false)));
            var bar = Make<ProgressBar>();
            var cameras = Make<CamerasRef>();
            // A single frame runs Start and Update on everything above, so every layout and facing
            // assertion below sees the result of that one pass.
            Host.Frame();
            Assert.Equal(camera.transform.forward, billboard.transform.forward);
            Assert.Equal(68.46399f, label.transform.eulerAngles.x, 3);
            Assert.Equal(30f, label.transform.eulerAngles.y, 3);
            Assert.Equal(new[] { 5f, 3f, 1f }, sort.transform.Cast<Transform>().Select(t => t.localPosition.x));
            Assert.Equal(1.25f, Get<float>(bar, "offsetY"));
            Assert.Same(cameras, CamerasRef.Instance);
            max.Active();
            Assert.True(max.MaxFxObject.activeSelf);

            // The deactiver sits three levels below top. ParentDeactive must reach top, while
            // aDeactive turns off only the deactiver's own object.
            var top = Go("Top");
            var deactiver = Add<AnimDeactiver>(Go("Deactiver", Go("Parent", Go("Middle", top.transform).transform).transform));
            deactiver.ParentDeactive();
            Assert.False(top.activeSelf);
            deactiver.aDeactive();
            Assert.False(deactiver.gameObject.activeSelf);
        }

        [Fact]
        public void TapticGivesOneDelayedLightPulseAndRepeatsMediumOnesUntilStopped()
        {
            var taptic = Make<DelayForTaptic>(("delay", 0.1f));
            Host.Frame();
            int pulses = TapticManager.Pulses;
            // Two TapticTrue calls in a row produce no pulse at once. The 0.1 s delay yields
            // exactly one light pulse, and the extra 0.2 s of real time shows that the second call
            // did not add another.
            Host.Call(() => taptic.TapticTrue());
            Host.Call(() => taptic.TapticTrue());
            Assert.Equal(pulses, TapticManager.Pulses);
            Until(() => TapticManager.Pulses > pulses);
            Host.Run(0.2f, realTime: true);
            Assert.Equal(pulses + 1, TapticManager.Pulses);
            Assert.Equal(ImpactFeedback.Light, TapticManager.LastPulse);

            // ActiveTapticDelay pulses medium at once. Two calls plus their repeats within 0.31 s
            // leave the count five above the baseline, which is the light pulse plus four medium
            // ones.
            DelayForTaptic.Instance.ActiveTapticDelay();
            DelayForTaptic.Instance.ActiveTapticDelay();
            Assert.Equal(ImpactFeedback.Medium, TapticManager.LastPulse);
            Host.Run(0.31f);
            Assert.Equal(pulses + 5, TapticManager.Pulses);
            // Once DisactiveTapticDelay is called, the count must stay fixed for another half
            // second, which shows the repetition has stopped.
            taptic.DisactiveTapticDelay();
            Host.Run(0.5f);
            Assert.Equal(pulses + 5, TapticManager.Pulses);
        }

        [Fact]
        public void FacebookScreensDrawTheTokenActivateTheAppAndKeepTheLog()
        {
            var menu = Go("Menu").AddComponent<AccessTokenMenu>();
            Host.Frame();
            // With no current access token, the menu draws no lines.
            Assert.Empty(Host.Gui);
            AccessToken.CurrentAccessToken = new AccessToken("hash", "user", new[] { "email", "friends" }, new System.DateTime(2026, 1, 2));
            Host.Frame();
            // The token is cleared straight after the frame that drew it; Host.Gui still holds
            // that frame's lines for the checks below.
            AccessToken.CurrentAccessToken = null;
            // Every line is indented by two spaces. Index 0 holds the hash, index 2 the user id,
            // each permission has its own line, and the refresh time comes last.
            Assert.Equal("  Hash: hash", Host.Gui[0]);
            Assert.Equal("  User Id: user", Host.Gui[2]);
            Assert.Contains("  email", Host.Gui);
            Assert.Contains("  friends", Host.Gui);
            Assert.Equal("  Last Refresh: " + new System.DateTime(2026, 1, 2), Host.Gui.Last());
            Object.Destroy(menu.gameObject);

            Go("Events").AddComponent<AppEvents>();
            int activations = FB.Activations;
            // The first frame lays out the button so Click can find it. The two further frames
            // must raise the activation count by exactly one.
            Host.Frame();
            Host.Click("Activate App");
            Host.Frame();
            Host.Frame();
            Assert.Equal(activations + 1, FB.Activations);

            Go("Log").AddComponent<LogView>();
            // Entries are drawn with their index in brackets. The first call is entry 0, and the
            // 50-line message is entry 1, so at least one drawn line ends in ":1] line".
            LogView.AddLog("first");
            LogView.AddLog(string.Join("\n", Enumerable.Repeat("line", 50)));
            Host.Frame();
            Assert.EndsWith(":0] first", Host.Gui.First(l => l.Contains("first")));
            Assert.Contains(Host.Gui, l => l.EndsWith(":1] line"));
        }
    }
}
