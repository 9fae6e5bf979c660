/*
 * Moves the object along a random horizontal direction while its height follows the curve. The
 * motion runs from the moment Move is called until time passes 1.15.
 */
using UnityEngine;

public class MoveObjectOnArc : MonoBehaviour
{
    public AnimationCurve curve;
    public float step = 0.25f;

    private bool isMove;
    private Vector3 direction;
    private Transform _transform;

    private float time;

    void Start()
    {
        _transform = GetComponent<Transform>();
    }

    private void Update()
    {
        if (isMove)
        {
            // The horizontal step grows with time, so the object speeds up along the ground.
            // Height is set outright from the curve, not added.
            _transform.localPosition = new Vector3(_transform.localPosition.x+direction.x*time*step, curve.Evaluate(time), _transform.localPosition.z + direction.z * time * step);
            time += Time.deltaTime;

            if (time > 1.15f)
            {
                isMove = false;
                time = 0f;
            }
        }
    }

    public void Move()
    {
        time = 0f;
        isMove = true;
        direction = (new Vector3(Random.Range(-1f, 1f), 0f, Random.Range(-1f, 1f))).normalized;
    }
}
