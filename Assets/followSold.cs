/*
 * Steers an Animator-driven character toward TargetObj each physics step through the Speed,
 * Distanza and Direction parameters, then pulls the root's height onto ground found by a downward
 * raycast.
 */
using UnityEngine;
public class followSold : MonoBehaviour
{
    public Transform TargetObj;
    protected Animator anim;
    private float SpeedDampTime = 0.25f;
    private float DirectionDampTime = 0.25f;
    void Start()
    {
        anim = GetComponent<Animator>();
    }
    void FixedUpdate()
    {
        if (anim && TargetObj)
        {
            float Distanza = Vector3.Distance(TargetObj.position, anim.rootPosition);
            // Walking happens only between 2 and 20 units; otherwise Speed is damped to 0.
            if (Distanza > 2f && Distanza < 20f)
            {
                //Setto animazione marcia
                anim.SetFloat("Speed", 1f, SpeedDampTime, Time.deltaTime);
                anim.SetFloat("Distanza", Distanza);
                //Prendo dati di posizione attuali del personaggio e bersaglio
                Vector3 avantiPersonaggio = anim.rootRotation * Vector3.forward;
                Vector3 Direzione = TargetObj.position - anim.rootPosition;
                Direzione = Direzione.normalized;
                //Se la direzione del player (e quindi la mia) non è ok--> calcolo direzione giusta
                if (Vector3.Dot(avantiPersonaggio, Direzione) > 0)
                {
                    anim.SetFloat("Direction", Vector3.Cross(avantiPersonaggio, Direzione).y, DirectionDampTime, Time.deltaTime);
                }
                else
                {
                    // When the target is beside or behind, the turn is full; forward (0,0,1) with
                    // target direction (1,0,0) gives cross y 1, so +1.
                    anim.SetFloat("Direction", Vector3.Cross(avantiPersonaggio, Direzione).y > 0 ? 1 : -1, DirectionDampTime, Time.deltaTime);
                }
            }
            else
            {
                //Fermo il personaggio
                anim.SetFloat("Speed", 0, SpeedDampTime, Time.deltaTime);
            }
        }
        GestioneFisicaAnimazioni();
    }
    private void GestioneFisicaAnimazioni()
    {
        Ray raycastRay = new Ray(transform.position + Vector3.up, -Vector3.up);
        RaycastHit Hit = new RaycastHit();
        // The ray starts one unit up, so a hit beyond 1.75 means ground more than 0.75 below the
        // pivot.
        if (Physics.Raycast(raycastRay, out Hit) && Hit.distance > 1.75f)
        {
            // Only Y is matched, between 35% and 50% of the current state's normalized time.
            anim.MatchTarget(Hit.point, Quaternion.identity, AvatarTarget.Root, new MatchTargetWeightMask(new Vector3(0, 1, 0), 0), 0.35f, 0.5f);
        }
    }
}
