/*
 * Spawns guests one at a time at _spawnPos and sets each one moving on the spline. The prefab's
 * SpawnRandomGuest is enabled. An Element starting at spline position 0 is then passed to
 * SetComputerSpline with a rising counter. UpIndex schedules the next spawn.
 */
using DG.Tweening;
using Dreamteck.Splines;
using UnityEngine;

public class SpawningGuest : MonoBehaviour
{
    [SerializeField] private int _maxPeopleSpline;
    [SerializeField] private GameObject _prefab;
    [SerializeField] private Transform _spawnPos;
    [SerializeField] private Transform _endPos;
    [SerializeField] private SplineComputer _splineComputer;
    private int _counterStic;

    private GameManager _gameManager;

    private void Start()
    {
        _gameManager = GameManager.Instance;
        StartSpawnGuest();
    }

    private void StartSpawnGuest()
    {
        var guestCreate = Instantiate(_prefab, _spawnPos);
        guestCreate.GetComponent<SpawnRandomGuest>().enabled = true;
        var controllerPersons = guestCreate.GetComponent<ControllerPerson>();

        var element = new ControllerPerson.Element
        {
            splineComputer = _splineComputer,
            navMeshAgent = controllerPersons._navMeshAgent,
            position = 0,
        };


        guestCreate.transform.rotation = transform.rotation;

        controllerPersons._splineComputer = _splineComputer;

        // Incremented before the call, so the first guest gets 1.
        _counterStic++;
        controllerPersons.SetComputerSpline(_splineComputer, 0,element, true,_counterStic);
    }

    public void UpIndex()
    {
        // The tween's 1 s delay plus 0.3 s duration act as a wait before the completion callback
        // spawns the next guest.
        transform.DOScale(Vector3.one * 1f, 0.3f).SetDelay(1).OnComplete(() => { StartSpawnGuest(); });
    }

}
