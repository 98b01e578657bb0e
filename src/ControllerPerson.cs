/*
 * Moves the player character from the floating joystick each frame unless the level controller
 * reports a tutorial, and turns it to face the move direction unless stop is set. It also records
 * spline placement data (computer, Element, position, counter) and can start a Guest walking on
 * it.
 */
using Dreamteck.Splines;
using UnityEngine;
using UnityEngine.AI;

public class ControllerPerson : MonoBehaviour
{
    [HideInInspector] public float moveSpeed;
    public bool stop { get; set; }

    public Animator animator;
    private CharacterController controller;
    public FloatingJoystick _fixedJoystick;
    [HideInInspector] public Vector3 moveDirection;
    public Transform UI;
    public NavMeshAgent _navMeshAgent;
    public SplineComputer _splineComputer;
    public Element element;
    public int counter;

    [System.Serializable]
    public class Element
    {
        public SplineComputer splineComputer;
        public NavMeshAgent navMeshAgent;
        public float position;
    }

    void Start()
    {
        controller = GetComponent<CharacterController>();
    }

    void Update()
    {
        if (!Score.score.levelController.isTutorial)
        {
            Vector3 moveVector = new Vector3(_fixedJoystick.Direction.x, 0, _fixedJoystick.Direction.y);
            // Joystick Y maps to world Z; speed is moveSpeed scaled by 0.85 per second, e.g. full
            // tilt at moveSpeed 4 gives 3.4 units per second.
            controller.Move(moveVector * (moveSpeed) * 0.85f * Time.deltaTime);

            float moveX = moveVector.x;
            float moveZ = moveVector.z;
            Vector3 lookDirection = new Vector3(moveX, 0f, moveZ);
            // stop only blocks turning here; the movement above still applies.
            if (lookDirection != Vector3.zero && !stop)
            {
                transform.LookAt(transform.position + lookDirection); // Поворачиваем в сторону движения
            }
        }
    }

    public void SetSpeed()
    {
    }

    /// <summary>
    /// Puts this person on the spline at the index with its counter; a guest starts walking it.
    /// </summary>
    public void SetComputerSpline(SplineComputer splineComputer, int index, Element element, bool startWalk, int counter)
    {
        _splineComputer = splineComputer;
        this.element = element;
        // Element is a class, so the position set here is visible through the caller's same
        // instance.
        element.position = index;
        this.counter = counter;
        if (startWalk)
        {
            GetComponent<Guest>().StartLoadPos();
        }
    }
}
