using DG.Tweening;
using UnityEngine;

public class ControllerPerson : MonoBehaviour
{
    [HideInInspector] public float moveSpeed;
    public bool stop { get; set; }

    [SerializeField] private Animator animator;
    private CharacterController controller;
    public FloatingJoystick _fixedJoystick;
    [HideInInspector] public Vector3 moveDirection;

    void Start()
    {
        controller = GetComponent<CharacterController>();
    }

    /// <summary>
    /// Input is ignored while the level is in tutorial mode.
    /// </summary>
    void Update()
    {
        if (!Score.score.levelController.isTutorial)
        {
            Vector3 moveVector = new Vector3(_fixedJoystick.Direction.x, 0, _fixedJoystick.Direction.y);
            // Joystick magnitude scales speed, and 0.85 trims the final velocity.
            controller.Move(moveVector * (moveSpeed) * 0.85f * Time.deltaTime);

            float moveX = moveVector.x;
            float moveZ = moveVector.z;
            Vector3 lookDirection = new Vector3(moveX, 0f, moveZ);
            // Stop blocks turning only; movement still follows the joystick.
            if (lookDirection != Vector3.zero && !stop)
            {
                transform.LookAt(transform.position + lookDirection); // Поворачиваем в сторону движения
            }
        }
    }

    public void SetSpeed()
    {
    }
}
