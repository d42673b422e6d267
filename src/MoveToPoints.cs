/*
 * Moves this object through the locations list in order. Start launches one MoveTo coroutine per
 * point and waits each frame until hasReachedTarget says that move has finished, then starts the
 * next. Each move takes timeToTake seconds and leaves a trail copy at the current position every
 * frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; 
public class MoveToPoints : MonoBehaviour
{
    public List<Transform> locations;


    private Transform _transform;
    private bool hasReachedTarget;


    public float timeToTake = 1;

    public GameObject trail;
   
    void Awake()
    {
    _transform = transform;
    }

    IEnumerator Start()
    {
        foreach (Transform t in locations) 
        {
            // StartCoroutine runs MoveTo up to its first yield, so hasReachedTarget is already
            // false when the wait loop first checks it.
            StartCoroutine(MoveTo(_transform, t.position, timeToTake));
            while (!hasReachedTarget)
            {

                yield return null; 
            }
        }
    }


    IEnumerator MoveTo(Transform objectToMove, Vector3 targetPosition, float timeToTake)
    {
        
        float t = 0;
        Vector3 originalPosition = objectToMove.position;
        hasReachedTarget = false;
        while (t < 1.0f)
        {
            // t grows by frame time over timeToTake: with timeToTake 2, it reaches 1 after about 2
            // seconds. Lerp clamps t above 1, so the last frame lands exactly on the target.
            t += Time.deltaTime / timeToTake;
            objectToMove.position = Vector3.Lerp(originalPosition, targetPosition, t);
          Instantiate(trail, _transform.position, Quaternion.identity);
            yield return null;
        }
        hasReachedTarget = true;
    }
}
