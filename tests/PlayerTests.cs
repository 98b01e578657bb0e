/*
 * Checks guest and player movement: a guest dropping its item at the take-item trigger and walking
 * off, a golfer shooting its ball on a timer, and the joystick-driven ControllerPerson. The guest
 * test links the guest, a cashier and SettingsRepeatVisit so one trigger call can be seen clearing
 * all three. The player tests share Person, which sets the tutorial flag and a fixed joystick
 * direction at moveSpeed 5.
 */
using Dreamteck.Splines;
using UnityEngine;
using UnityEngine.PlayerLoop;
using Xunit;

namespace Tests
{
    public class PlayerTests : World
    {
        [Fact]
        public void GuestEnteringTheTakeItemTriggerDropsItAndGoesToTheDefaultPlace()
        {
            // Four children are added under the guest before the trigger runs.
            var guest = MakeGuest();
            for (int i = 0; i < 4; i++)
            {
                Go("Child " + i, guest.transform);
            }
            var place = Go("Default place").transform;
            place.position = new Vector3(9, 0, 0);
            var cashier = Make<SystemCashier>();
            // The guest is registered with the cashier and the cashier is chosen in
            // SettingsRepeatVisit, so the trigger is expected to undo both links.
            cashier.listGuests.Add(guest);
            Make<SettingsRepeatVisit>(("chooseSystemCashier", cashier));
            guest._currentItem = Make<Item>();
            guest._currentSystemCashier = cashier;
            // Only a guest holding an item is set up here; the trigger must move it to
            // goToDefaultPos.
            guest._guestState = GuestState.holdingItem;
            var trigger = Make<TriggerGuestTakeItem>(("_defaultPos", place));
            // One frame lets the components start before the trigger is sent by hand.
            Host.Frame();

            Send(trigger, "OnTriggerEnter", guest.GetComponent<Collider>());

            Assert.Null(guest._currentItem);
            Assert.False(guest._animator.GetBool(AnimatorVariables.pickUp));
            Assert.Empty(cashier.listGuests);
            Assert.Equal(CashierSystemState.idle, cashier._cashierSystemState);
            Assert.Null(SettingsRepeatVisit.Instance.chooseSystemCashier);
            Assert.Null(guest._currentSystemCashier);
            Assert.Equal(GuestState.goToDefaultPos, guest._guestState);
            // The guest should head for the default place at speed 2 and acceleration 10.
            Assert.Equal(place.position, guest._navMeshAgent.destination);
            Assert.Equal(2, guest._navMeshAgent.speed);
            Assert.Equal(10, guest._navMeshAgent.acceleration);
        }

        [Fact]
        public void GolferShootsItsBallFiveSecondsAfterStartAndFollowsTheSplineAfterward()
        {
            var ball = Go("Ball");
            ball.transform.position = new Vector3(10, 0, 0);
            // The ball sits at x 10 so its jump to the origin on the shot is visible.
            ball.AddComponent<GolfBallSystem>();
            var guest = MakeGuest();
            guest.ball = ball;
            var follower = guest.gameObject.AddComponent<SplineFollower>();
            // The follower starts disabled so the test can prove that MoveToGame turns it on.
            follower.enabled = false;
            guest.gameObject.AddComponent<AnimGolfChip>();
            var animator = guest.GetComponent<Animator>();
            Host.Frame();
            // After the first frame the animator's Speed is expected somewhere between 0.7 and
            // 1.7.
            Assert.InRange(animator.GetFloat("Speed"), 0.7f, 1.7f);

            // At 4.9 seconds the shot has not fired; by 5.8 seconds it has, so the five second
            // delay is bracketed on both sides.
            Host.Run(4.9f);
            Assert.False(animator.GetBool("Shoot"));
            Host.Run(0.9f);
            Assert.True(animator.GetBool("Shoot"));
            Assert.Equal(Vector3.zero, ball.transform.position);

            Send(guest, "MoveToGame");
            Assert.True(animator.GetBool("Loop"));
            Assert.True(follower.enabled && follower.follow);
            Assert.False(guest.GetComponent<WalkAgentManager>().playOnEnable);
        }

        private static ControllerPerson Person(bool tutorial, Vector2 direction)
        {
            // The tutorial flag lives on the Score's level controller, which the tutorial test
            // later reaches through Score.score.
            Make<Score>().levelController.isTutorial = tutorial;
            var player = Go("Player");
            player.AddComponent<CharacterController>();
            var person = Add<ControllerPerson>(player, ("_fixedJoystick", Make<FloatingJoystick>()));
            person._fixedJoystick.Direction = direction;
            person.moveSpeed = 5;
            return person;
        }

        [Fact]
        public void JoystickMovesAndTurnsThePlayer()
        {
            var person = Person(false, new Vector2(1, 0));
            Host.Run(1f);
            // Moving right for one second at moveSpeed 5 should carry the player to x 4.25 and
            // face it along +X.
            Assert.Equal(4.25f, person.transform.position.x, 3);
            Assert.Equal(new Vector3(1, 0, 0), person.transform.forward);
        }

        [Fact]
        public void TutorialHoldsThePlayerAndStopOnlyHoldsTheTurn()
        {
            var person = Person(true, new Vector2(0, 1));
            // In the tutorial the player must not move at all.
            Host.Run(0.5f);
            Assert.Equal(Vector3.zero, person.transform.position);

            Score.score.levelController.isTutorial = false;
            // With stop set the player still moves: half a second covers 2.125, half of the 4.25 a
            // full second gives.
            person.stop = true;
            Host.Run(0.5f);
            Assert.Equal(2.125f, person.transform.position.z, 3);
            Assert.Equal(Vector3.forward, person.transform.forward);
            // Under stop a new joystick direction must not turn the player, so it keeps facing
            // forward.
            person._fixedJoystick.Direction = new Vector2(-1, 0);
            Host.Frame();
            Assert.Equal(Vector3.forward, person.transform.forward);
        }
    }
}
