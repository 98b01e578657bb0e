/*
 * Checks the progress bar and the guiding arrow. ProgressGuest fills one of two bars over time and
 * then runs a callback, and the test shows that a call made while one is running is ignored and
 * that Reset cancels without running it. ArrowPath pulses its line material, moves its offset and,
 * on Next, advances to a target and turns on the invite and assistant objects.
 */
using _Core.Scripts;
using UnityEngine;
using UnityEngine.PlayerLoop;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class ProgressTests : World
    {
        [Fact]
        public void ProgressFillsItsBarThenRunsTheActionOnce()
        {
            var bars = new[] { Make<Image>(), Make<Image>() };
            var progress = Make<ProgressGuest>(("_prjgressField", bars[0]), ("_prjgressFieldCloth", bars[1]));
            int done = 0;
            // The second call lands while the first is running; done must end at 1, not 11, so it
            // is ignored.
            progress.ProgressActive(() => done++, 1);
            progress.ProgressActive(() => done += 10, 1);
            // At 1.4 seconds the bar is nearly full but the action has not run; by 1.6 seconds it
            // has run once and the bar is back to 0.
            Host.Run(1.4f);
            // Passing 1 fills the second bar; passing 0 below fills the first.
            Assert.InRange(bars[1].fillAmount, 0.9f, 1f);
            Assert.Equal(0, done);
            Host.Run(0.2f);
            Assert.Equal(1, done);
            Assert.Equal(0, bars[1].fillAmount);

            progress.ProgressActive(() => done++, 0);
            Host.Run(0.5f);
            // Reset half way through drops the pending action, so done stays 1 and the first bar
            // returns to 0.
            progress.Reset();
            Host.Run(2f);
            Assert.Equal(1, done);
            Assert.Equal(0, bars[0].fillAmount);
        }

        [Fact]
        public void ArrowPulsesAndStepsToTheNextTarget()
        {
            // Level is set to 10 before the scene starts.
            PlayerPrefs.SetInt("Level", 10);
            var agent = Make<StickmanAgent>(("isTaskAgent", true));
            var targets = new[] { Go("Target 0").transform, Go("Target 1").transform };
            targets[1].position = new Vector3(5, 0, 0);
            var invite = Go("Invite");
            var assistant = Go("Assistant", active: false);
            // The invite component starts disabled and the assistant inactive, so Next can be seen
            // enabling both.
            Add<InviteGuestTime>(invite, ("assitentObj", assistant)).enabled = false;
            Make<NoFocusAdRevard>(("_go", Go("Ad")));
            Make<ToolManager>();
            var go = Go("Arrow", active: false);
            var line = go.AddComponent<LineRenderer>();
            line.material = new Material("Arrow");
            var arrow = Add<ArrowPath>(go, ("targets", targets), ("speed", 0.4f), ("triggierInviteGuest", invite));
            go.SetActive(true);
            Host.Frame();
            Assert.False(agent.isTaskAgent);
            // After the first frame the offset is 0.9 less speed times 0.02, which is 0.892 at
            // speed 0.4.
            Assert.Equal(0.9f - 0.4f * 0.02f, arrow.offset, 4);
            float lowest = 1;
            // Over 60 frames the lowest material alpha should dip to about 0.6 while the offset
            // stays between 0.75 and 1.
            for (int i = 0; i < 60; i++)
            {
                Host.Frame();
                lowest = System.Math.Min(lowest, line.material.GetColor("_Color").a);
            }
            Assert.InRange(lowest, 0.6f, 0.61f);
            Assert.InRange(arrow.offset, 0.75f, 1f);

            int next = 0;
            arrow.OnNext.AddListener(() => next++);
            arrow.Next(1);
            Assert.Equal(1, next);
            Assert.True(arrow.active);
            Assert.Equal(1, arrow.indexCurrent);
            Assert.Equal(targets[1].position, Get<Vector3>(arrow, "target"));
            Assert.True(invite.GetComponent<InviteGuestTime>().enabled);
            Assert.True(assistant.activeSelf);
            // The ad object must be gone after Next, so Find returns null.
            Assert.False(GameObject.Find("Ad"));
            arrow.SetActiveLinerederer(false);
            Assert.False(line.enabled);
        }
    }
}
