/*
 * Orbits the camera around a target while a timed state machine changes the scene a little each
 * frame: the light, the water's height, or the water material's _Strength, _Range, _Specular and
 * colors. Each state lasts its timeArr entry in seconds, then the next one starts; states 0 to 15
 * run in order, and state 16 ends the sequence by setting state to -1.
 */
using UnityEngine;

public class CameraFollower : MonoBehaviour
{
    public GameObject lookPos;
    public float radius = 50;
    public Vector3 dir = new Vector3(1, 0, 1);
    public float angle = 0;
    public float yOff = 30;

    private int state = 0;
    private float time = 0;
    /// <summary>
    /// Seconds per state, indexed by state; e.g. state 0 waits 3 s before state 1 begins.
    /// </summary>
    float[] timeArr = new float[] { 3, 4, 4, 4, 2, 2, 2, 1, 1, 2, 2, 3, 3, 4, 4, 4, 4,4,4,4,4,4,4 };
    public Transform water;
    public Light light;
    private Renderer render;
    void Start()
    {
        // render.material gives this renderer its own material instance, so the changes below
        // affect only this water.
        render = water.GetComponent<Renderer>();
        var color1 = new Color(225 * 1.0f / 255, 0f, 0f);
        var color2 = new Color(180f / 255, 10 * 1f / 255, 10f / 255);

        render.material.SetColor("_Bright", color1);
        render.material.SetColor("_Dark", color2);

    }
    void Update()
    {
        // Every change is scaled by Time.deltaTime, so the total is roughly rate times the state's
        // duration; e.g. state 1 raises intensity 0.2 per second for 4 s, about 0.8 in all.
        if (state == 1)
        {
            light.intensity += Time.deltaTime * 0.2f;
        }
        else if (state == 2)
        {
            light.intensity -= Time.deltaTime * 0.1f;
            // A fixed Lerp factor moves the color a fraction of the remaining distance toward the
            // target each frame.
            light.color = Color.Lerp(light.color, new Color(1, 184f / 250, 11f / 250), 0.01f);
        }
        else if (state == 3)
        {
            light.color = Color.Lerp(light.color, new Color(255f / 250, 0 / 250, 11f / 250), 0.003f);
        }
        else if (state == 4)
        {
            light.color = Color.Lerp(light.color, new Color(255f / 250, 255f / 250, 255f / 250), 0.03f);
        }
        else if (state == 5)
        {
            water.position += new Vector3(0, Time.deltaTime, 0);
        }
        else if (state == 6)
        {
            water.position -= new Vector3(0, Time.deltaTime, 0);
        }
        else if (state == 7)
        {   // 1->0.1
            float strength = render.material.GetFloat("_Strength");
            strength -= Time.deltaTime * 0.2f;
            render.material.SetFloat("_Strength", strength);
        }
        else if (state == 8)
        {   // 0.1->1
            float strength = render.material.GetFloat("_Strength");
            strength += Time.deltaTime * 0.2f;
            render.material.SetFloat("_Strength", strength);
        }
        else if (state == 9)
        {   // 0.60->0.35 x
            Vector4 range = render.material.GetVector("_Range");
            // Over state 9's 2 s at 0.05 per second, _Range.x drops by about 0.1.
            range.x -= Time.deltaTime * 0.05f;
            render.material.SetVector("_Range", range);
        }
        else if (state == 10)
        {   // 0.35->0.60 x 
            Vector4 range = render.material.GetVector("_Range");
            range.x += Time.deltaTime * 0.05f;
            render.material.SetVector("_Range", range);
        }
        else if (state == 11)
        {   // 0.8->1.2  w 
            Vector4 range = render.material.GetVector("_Range");
            range.w += Time.deltaTime * 0.1f;
            render.material.SetVector("_Range", range);
        }
        else if (state == 12)
        {   // 1.2->0.8  w 
            Vector4 range = render.material.GetVector("_Range");
            range.w -= Time.deltaTime * 0.1f;
            render.material.SetVector("_Range", range);
        }

        else if (state == 13)
        {   // 1.5->1  z 2.2->1.9 y
            Vector4 range = render.material.GetVector("_Range");
            range.z -= Time.deltaTime * 0.25f;
            range.y -= Time.deltaTime * 0.14f;
            render.material.SetVector("_Range", range);
        }
        else if (state == 14)
        {   // 1->1.5  z
            light.intensity -= Time.deltaTime * 0.05f;

            Vector4 range = render.material.GetVector("_Range");
            range.z += Time.deltaTime * 0.15f;
            range.y -= Time.deltaTime * 0.04f;

            var bright = render.material.GetColor("_Bright");
            var dark = render.material.GetColor("_Dark");

            bright = Color.Lerp(bright, new Color(1, 1, 1), 0.03f);
            dark = Color.Lerp(dark, new Color(217 / 255.0f, 1, 1), 0.03f);

            var color = render.material.GetColor("_Specular");
            color.a -= Time.deltaTime*0.05f;
            render.material.SetColor("_Specular", color);

            render.material.SetColor("_Bright", bright);
            render.material.SetColor("_Dark", dark);
            render.material.SetVector("_Range", range);
        }

        else if (state == 15)
        {   // 1->1.5  z 
            Vector4 range = render.material.GetVector("_Range");
            range.y += Time.deltaTime * 0.16f;
            range.z += Time.deltaTime * 0.12f;
            range.x += Time.deltaTime * 0.03f;

            var color = render.material.GetColor("_Specular");
            color.a += Time.deltaTime * 0.05f;
            render.material.SetColor("_Specular", color);

            render.material.SetVector("_Range", range);
        }
        else if (state == 16)
        {
            // With -1 the check below stops advancing, so the camera keeps orbiting with no
            // further scene changes.
            state = -1;
        }
        time += Time.deltaTime;
        angle += Time.deltaTime * 3;
        // LookRotation(dir) times forward is dir normalized; it is turned about Y by angle (3
        // degrees per second, a full turn in 120 s) and scaled by radius, e.g. dir (1,0,1), radius
        // 50, angle 0 gives about (35.4, 0, 35.4).
        var pos = Quaternion.Euler(0, angle, 0) * Quaternion.LookRotation(dir) * Vector3.forward * radius;
        pos += lookPos.transform.position;
        pos += new Vector3(0, yOff, 0);
        transform.position = pos;
        transform.LookAt(lookPos.transform);
        // time is reset before the increment so each new state measures its own duration from
        // zero.
        if (state != -1 && time > timeArr[state])
        {
            time = 0;
            if (state == -1) return;
            state++;
            state %= 30;
        }
    }
}
