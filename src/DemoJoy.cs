/*
 * Points a UI arrow in the joystick's direction by placing it 64 units from the center along the
 * normalized input and setting its z rotation from the input's angle to straight up.
 */
using UnityEngine;

public class DemoJoy : MonoBehaviour
{
    public GameObject _arrow;
    void Start()
    {
        
    }

    public void MoveJoy(Vector2 _posMove)
    {

        Vector2 normalizePos = _posMove.normalized;
        _arrow.GetComponent<RectTransform>().anchoredPosition = new Vector2(64 * normalizePos.x, 64 * normalizePos.y);

        _arrow.GetComponent<RectTransform>().Rotate(new Vector3(0, 0, Vector2.Angle(Vector2.zero, normalizePos)));

        Vector2 v1 = Vector2.up;
        Vector2 v2 = normalizePos;

        float dot = Vector2.Dot(v1, v2);
        dot /= v1.magnitude * v2.magnitude;

        // Acos gives 0 to 180 degrees from up, and the sign is flipped for rightward input so that
        // right turns clockwise. For example, (1,0) gives 90, which becomes -90. A zero input
        // normalizes to zero and makes the dot NaN, so the angle falls back to 0.
        float angle = v2.magnitude > 0 ? Mathf.Acos(dot) : 0;
        float deg = angle * 180 / Mathf.PI;

        if (v2.x > 0)
        {
            deg *= -1;
        }

        Debug.Log(deg);
        _arrow.transform.eulerAngles = new Vector3(0, 0, deg);
    }



    float AngleBetweenVector2(Vector2 vec1, Vector2 vec2)
    {
        Vector2 diference = vec2 - vec1;
        float sign = (vec2.y < vec1.y) ? -1.0f : 1.0f;
        return Vector2.Angle(Vector2.right, diference) * sign;
    }
}
