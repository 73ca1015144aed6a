/*
 * Saves the start local position, then runs a 0.667-second zero-strength shake that leaves the
 * object still before calling Move.
 */
using UnityEngine;
using DG.Tweening;

public class MachineMove : MonoBehaviour
{
    [SerializeField]
    int dir;

    Vector3 startPos ;

    [SerializeField]
    int A = 10;

    void Start()
    {
        startPos = transform.localPosition;
        transform.DOShakePosition(0.667f,new Vector3(0,0,0), 10, 90).OnComplete(()=> { Move(); });
    }

    void Move()
    {
    }

    void Update()
    {

    }
}
