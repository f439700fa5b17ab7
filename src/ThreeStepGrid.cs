/*
 * Represents one clickable board cell. A click on an empty cell during the player's turn ends the
 * turn and plays the place sound. It spawns a player piece here, and after half a second asks
 * ThreeStepRuler to run Check.
 */
using System.Collections;
using UnityEngine;

public class ThreeStepGrid : MonoBehaviour
{
    private BoxCollider boxCollider;
    private Coroutine placeCoroutine;

    void Start()
    {
        boxCollider = GetComponent<BoxCollider>();
    }

    void Update()
    {
    }

    void OnMouseDown()
    {
        if (!AlreadyHasPiece() && null == placeCoroutine && ThreeStepRuler.instance.isPlayerStep)
        {
            // The turn flag is cleared before the coroutine starts, so clicks on other cells are
            // ignored while this piece is placed.
            ThreeStepRuler.instance.isPlayerStep = false;
            placeCoroutine = StartCoroutine(PlacePiece());
            ThreeStepRuler.instance.PlayPlacePiece();
        }
    }

    IEnumerator PlacePiece()
    {
        GameObject piece = Instantiate(ThreeStepRuler.instance.playerPiecePrefab);
        piece.transform.position = transform.position;
        yield return new WaitForSeconds(0.5f);
        ThreeStepRuler.instance.Check();
        // Clearing the handle lets this cell respond to clicks again.
        placeCoroutine = null;
    }

    public bool AlreadyHasPiece()
    {
        // The box uses half the collider's bounds as its extents; any collider on layer 8 inside
        // it counts as a piece.
        if (0 == Physics.OverlapBox(transform.position, boxCollider.bounds.size / 2, Quaternion.identity, 1 << 8).Length)
        {
            return false;
        }
        return true;
    }
}
