/*
 * Drives its own GameObject through an ordered list of waypoints, moving, rotating and scaling it
 * toward each one every frame in play mode, then waiting and optionally toggling a component
 * before advancing. OnEnable claims the shared ConfigTrans slot, resets progress and calls
 * Velocidades to derive speeds for the first waypoint. Update runs Executar each frame, and
 * Executar calls Velocidades again whenever the index advances. The three per-channel done flags
 * are the shared state: a channel whose toggle is off counts as done, and the wait starts only
 * once all three are set.
 */
using UnityEngine;

/// <summary>
/// Runs in edit mode so the capturar and transformar flags take effect without entering play mode,
/// while Executar itself runs only while playing.
/// </summary>
[ExecuteInEditMode]
public class Transforma : MonoBehaviour
{
    public  string        nome;
    public  bool          mover      = true;   
    public  bool          rodar      = true;
    public  bool          escala     = true;
    public  ConfigTrans   config;  
    /// <summary>
    /// Set to this GameObject in OnEnable when empty, and Executar disables the component if it is
    /// missing.
    /// </summary>
    private GameObject                 alvo;
    /// <summary>
    /// Seconds spent waiting at the current waypoint once every channel is done.
    /// </summary>
    private float                      crono;
    /// <summary>
    /// Per-channel done flags for the current waypoint, reset for the enabled channels each time
    /// the index advances.
    /// </summary>
    private bool                       moveu;
    private bool                       rodou;
    private bool                       escalou;
    /// <summary>
    /// Speeds per second for position, rotation in degrees and scale, recomputed by Velocidades for
    /// each waypoint.
    /// </summary>
    private float                      vel;
    public  float           velR;
    public  float           rotaModifica      = 1f;
    public  float           scaleMod          = 1f;  
    private float           velS;  
    public Passeio[]        destino;    
    public  int             indice;
    public  bool            loop            = true;       
    /// <summary>
    /// Arrival thresholds: x for position distance, y for the distance between the x, y and z
    /// quaternion components, and z for scale distance.
    /// </summary>
    public  Vector3         distance        = new Vector3(0.001f,0.01f,0.01f);   
    /// <summary>
    /// One-shot flags handled in Update: capturar copies the transform into the current waypoint,
    /// transformar applies that waypoint to the transform, and both clear themselves afterwards.
    /// </summary>
    public  bool            capturar;
    public  bool            transformar;
    /// <summary>
    /// Becomes the component's enabled state when the last waypoint finishes and loop is off.
    /// </summary>
    public  bool            permanente;
    public virtual void OnEnable ()
    {        
        // Only one Transforma per object is driven: the one enabled most recently takes over the
        // ConfigTrans agente slot and disables the previous agent.
        config                  = gameObject.GetComponent<ConfigTrans>();
        if (!config) {
            config              = gameObject.AddComponent<ConfigTrans>();
            config.agente       = this;
        }
        if (!config.agente)
            config.agente       = this;
        else if (config.agente != this) {
            config.agente.enabled = false;
            config.agente       = this;
        }
        if (!alvo)    
            alvo                = gameObject;
        // Progress restarts from the first waypoint on every enable.
        indice                  = 0;
        crono                   = 0;
        moveu                   = rodou = escalou = false;
        Velocidades ();
        // Disabled channels are marked done up front so they never block the wait in Executar.
        if (!mover)
            moveu               = true;            
        if (!rodar) 
            rodou               = true;            
        if (!escala)
            escalou             = true;
    }
    public virtual void Velocidades ()
    {
        // A zero velocidade means speeds are derived from duracao so that position and scale
        // arrive together; for example, 6 units away with duracao 2 gives vel 3 per second. A
        // duracao of zero or less snaps the channel to the target instead and marks it done.
        if (destino[indice].velocidade == 0)       {
            float distancia; 
            if (mover) {
                if (destino[indice].duracao > 0) {                     
                    distancia       = Vector3.Distance(alvo.transform.localPosition, destino[indice].destino.localPosition);
                    vel             = distancia / destino[indice].duracao;
                }
                else                {
                    alvo.transform.localPosition = destino[indice].destino.localPosition;                
                    moveu           = true;
                }                
            }
            if (rodar) {
                // Rotation ignores duracao: velRot is used directly as degrees per second, and a
                // velRot of zero snaps.
                if (destino[indice].destino.velRot == 0) {
                    alvo.transform.eulerAngles = destino[indice].destino.eulerAngles;
                    rodou       = true;                    
                }
                else 
                    velR            = destino[indice].destino.velRot;
            }
            if (escala) {                
                if (destino[indice].duracao > 0) {
                    distancia       = Vector3.Distance(alvo.transform.localScale, destino[indice].destino.localScale);
                    velS            = distancia / destino[indice].duracao;
                }
                else {
                    alvo.transform.localScale = destino[indice].destino.localScale;                
                    escalou         = true;
                }                
            }
        }
        else {
            // A nonzero velocidade is shared by all three channels, so nothing snaps in this
            // branch.
            vel             = destino[indice].velocidade;
            velR            = destino[indice].velocidade;
            velS            = destino[indice].velocidade;
        }
    }
    public virtual void Update ()
    {
        if (Application.isPlaying)
            Executar ();
        if (capturar) {
            destino[indice].destino.localPosition = transform.localPosition;
            destino[indice].destino.eulerAngles = transform.eulerAngles;
            destino[indice].destino.rotation = transform.rotation;
            destino[indice].destino.localScale = transform.localScale;
            capturar = false;
        }
        if (transformar) {
            if (mover)
                transform.localPosition = destino[indice].destino.localPosition;
            if (rodar)
                transform.rotation = destino[indice].destino.rotation;
            if (escala)
                transform.localScale = destino[indice].destino.localScale;
            transformar = false;
        }
    }
    public virtual void Executar ()
    {      
        if (!alvo)
            enabled         = false;            
        else {
            if (mover && !moveu) {                
                // Within distance.x the position snaps exactly onto the target; otherwise it steps
                // at most vel * deltaTime toward it.
                float   dist    = Vector3.Distance(alvo.transform.localPosition, destino[indice].destino.localPosition);                   
                if (dist <= distance.x){
                    alvo.transform.localPosition = destino[indice].destino.localPosition;
                    moveu = true;
                }
                else 
                    alvo.transform.localPosition = Vector3.MoveTowards(alvo.transform.localPosition, destino[indice].destino.localPosition, vel * Time.deltaTime);                
            }  
            if (rodar && !rodou) {
                // Closeness compares only the x, y and z quaternion components and then snaps via
                // eulerAngles; otherwise the object rotates up to velR * rotaModifica degrees this
                // frame.
                float dist      = Vector3.Distance(new Vector3(alvo.transform.rotation.x,  alvo.transform.rotation.y,  alvo.transform.rotation.z), 
                                                    new Vector3(destino[indice].destino.rotation.x, destino[indice].destino.rotation.y, destino[indice].destino.rotation.z));                
                if (dist <= distance.y) {
                    alvo.transform.eulerAngles = destino[indice].destino.eulerAngles;
                    rodou       = true;
                }
                else 
                    alvo.transform.rotation = Quaternion.RotateTowards(alvo.transform.rotation, destino[indice].destino.rotation, velR * rotaModifica * Time.deltaTime);                            
            }  
            if (escala && !escalou) {                
                float   dist    = Vector3.Distance(alvo.transform.localScale, destino[indice].destino.localScale);
                if (dist <= distance.z)       {
                    alvo.transform.localScale = destino[indice].destino.localScale;
                    escalou     = true;
                }
                else
                    alvo.transform.localScale = Vector3.MoveTowards(alvo.transform.localScale, destino[indice].destino.localScale, velS * Time.deltaTime * scaleMod);                
            }
            // The wait starts only after every channel reports done; for example, an espera of 1.5
            // at 60 fps lasts about 90 frames.
            if (moveu && rodou && escalou)       {
                crono               += Time.deltaTime;
                if (crono >= destino[indice].espera) {
                    crono           = 0;
                    // When ligar is assigned, it is enabled or disabled according to ativar as the
                    // waypoint is left.
                    if (destino[indice].ligar)
                        destino[indice].ligar.enabled  = destino[indice].ativar;
                    if (mover)
                        moveu       = false;
                    if (rodar)
                        rodou       = false;
                    if (escala)
                        escalou     = false;
                    // Past the last waypoint, loop returns to index 0; otherwise enabled becomes
                    // permanente, and if that keeps it on, the index stays on the last waypoint so
                    // its approach, wait and toggle repeat.
                    if (indice      == destino.Length - 1)   {
                        if (!loop)
                            enabled = permanente;
                        else
                            indice  = 0;
                    }
                    else
                        indice      ++;
                    // Recomputes speeds for the new waypoint, which may snap channels and mark
                    // them done at once.
                    Velocidades ();
                }
            }
        }                
    }            
}
