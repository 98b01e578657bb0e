/*
 * Randomizes a spawned guest's look. Awake copies cloth materials and green stick references from
 * the platform storage and hides every mesh. It then deals materials onto the meshes and two stick
 * figures, turns on one random golf stick and activates one random body type. ActiveGreenSticman
 * uses up its material copy as it deals.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;


public class SpawnRandomGuest : MonoBehaviour
{
    public GameObject[] golfSticks;
    [SerializeField] private GameObject[] typeSticman;
    [SerializeField] private SkinnedMeshRenderer[] _meshObjects;
    [SerializeField] private List<Material> materials;
    [SerializeField] private List<GreenSticRef> _greenStics;
    [SerializeField] private Material[] _golfFormMat;
    [SerializeField] private MatsForGuest[] matsForGuests;

    private int done;
    /// <summary>
    /// Alternates between 0 and 1 to choose which of the two green sticks gets the next material.
    /// </summary>
    private int doneCloth;

    private void Awake()
    {
        // Copied into a new list, so removing drawn materials leaves the storage list unchanged.
        materials = new List<Material>(GameManager.Instance.platformStorage.materialCloth);
        _greenStics = new List<GreenSticRef>(GameManager.Instance.platformStorage.greenStics);
        foreach (var meshObject in _meshObjects)
        {
            meshObject.gameObject.SetActive(false);
        }
        ActiveGreenSticman();
        ActiveGolfStick();
        // Each pass overwrites slot 0, so the slot ends up holding the last color in the list. The
        // loop below does the same for slot 1.
        foreach (var color in GameManager.Instance.platformStorage.GolfSticColor)
        {
            _golfFormMat[0] = color;
        }

        foreach (var color in GameManager.Instance.platformStorage.GolfSticColorFirstPhase)
        {
            _golfFormMat[1] = color;
        }
        typeSticman[Random.Range(0, typeSticman.Length)].SetActive(true);

    }

    public void ActiveGreenSticman()
    {
        // Maps doneCloth values 0 and 1 to green stick indices 1 and 2.
        int[] indexForStickman = {1, 2};
        List<GameObject> bageRef = new List<GameObject>();
        List<GameObject> ornamentRef = new List<GameObject>();
        foreach (var meshObject in _meshObjects)
        {
            var count = meshObject.materials.Length;
            var materials = new List<Material>();
            
            for (int j = 0; j < count; j++)
            {
                // Draws index 0 or 1 of the remaining list and removes that material, so no
                // material is used twice. The list must still hold at least two entries at every
                // draw. For example, a mesh with three material slots removes three materials.
                var matIndex = Random.Range(0, 2 );
                    
                var mat1 = this.materials[matIndex];
                
                materials.Add(mat1);
                this.materials.Remove(mat1);
                // A Bage or Ornament material shows the matching child of the current green stick,
                // and that stick is recorded for the pass below.
                if (mat1.name.Contains("Bage") )
                {
                    _greenStics[indexForStickman[doneCloth]].gameObject.transform.GetChild(0).gameObject.SetActive(true);
                    bageRef.Add(_greenStics[indexForStickman[doneCloth]].gameObject);
                }
                if (mat1.name.Contains("Ornament") )
                {
                    _greenStics[indexForStickman[doneCloth]].gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    ornamentRef.Add(_greenStics[indexForStickman[doneCloth]].gameObject);
                }
                meshObject.gameObject.SetActive(true);
                meshObject.material = mat1;
                // Gives the current stick every material drawn so far for this mesh. Because the
                // target alternates, each stick is rewritten several times.
                _greenStics[indexForStickman[doneCloth]].meshRenderer.materials=materials.ToArray();

                // Flips doneCloth 0→1→0 after every material slot, not after every mesh.
                if (doneCloth < 1)
                {
                    doneCloth++;
                }
                else
                {
                    if (doneCloth >= 1)
                    {
                        doneCloth = 0;
                    }
                }
            }
        }

        // Of the sticks recorded for a badge, only the first stays active and the rest are hidden.
        // The ornament pass works the same way and runs last, so a stick in both lists ends with
        // the ornament pass's state.
        if (bageRef.Count > 0)
        {
            for (int i = 0; i < bageRef.Count; i++)
            {
                if (i==0)
                {
                    bageRef[i].gameObject.SetActive(true);
                }
                else
                {
                    bageRef[i].gameObject.SetActive(false);
                }
            }
        }
        if (ornamentRef.Count > 0)
        {
            for (int i = 0; i < ornamentRef.Count; i++)
            {
                if (i==0)
                {
                    ornamentRef[i].gameObject.SetActive(true);
                }
                else
                {
                    ornamentRef[i].gameObject.SetActive(false);
                }
            }
        }
        
    }

    /// <summary>
    /// Turns on one random stick without hiding the others. DisactiveGolfStick hides all of them.
    /// </summary>
    public void ActiveGolfStick()
    {
        golfSticks[Random.Range(0, golfSticks.Length)].SetActive(true);
    }

    public void DisactiveGolfStick()
    {
        golfSticks.ToList().ForEach(s => s.SetActive(false));
    }
}
