/*
 * Builds the level in two stages. Start resets the player's kill counter and instantiates one
 * terrain layout from Resources: a tutorial layout when the stored botonPulsado value is 1, 2 or
 * 3, and otherwise one of three random layouts. Every frame, Update checks whether any object
 * tagged enemigo remains. Only when none is found does it run five spawn attempts, each picking a
 * dragon colour and a free spawn point tagged spawn1 to spawn8. A point counts as taken while it
 * has a child, so the parenting in each attempt keeps two dragons from sharing a point.
 */
using UnityEngine;
using SkeletonEditor;

/// <summary>
/// Relies on objects that are looked up at runtime by name or tag, so it only works in a scene that
/// contains them.
/// </summary>
public class InstanciarComposicionDeTerreno : MonoBehaviour
{

    /// <summary>
    /// Public so it can be set in the Inspector, but Start always replaces it with the
    /// PlayerController found on the object named mp_cm_warlock_01.
    /// </summary>
    public PlayerController conejo;
    /// <summary>
    /// Holds the terrain layout instantiated in Start.
    /// </summary>
    private GameObject Composicion;
    /// <summary>
    /// Scratch reference reused by every spawn attempt, so it only ever points at the most recently
    /// created dragon.
    /// </summary>
    private GameObject enemigo;

    private Transform posicionReferencia;

    // Start is called before the first frame update
    void Start()
    {
        // el conejo empieza la fase sin muertes acumuladas
        conejo = GameObject.Find("mp_cm_warlock_01").GetComponent<PlayerController>();
        // GameObject.Find returns null when no object has that name, and the GetComponent call
        // above would then throw, so the scene must contain that player object.
        conejo.contadorEnemigosEliminados = 0;

        //el punto de referencia para instanciar la composicion
        posicionReferencia = this.gameObject.GetComponent<Transform>();
        // botonPulsado defaults to 1 when the key was never saved, so a fresh install loads tuto1;
        // each test reads the key again and gets the same number within this method.
        if(PlayerPrefs.GetInt("botonPulsado", 1) == 1)
        {
                            
            // Instantiate with only the asset keeps the prefab's own stored position and rotation,
            // and the as cast leaves Composicion null if the result is not a GameObject.
            Composicion = Instantiate(Resources.Load("tuto1")) as GameObject;
        }
        else if(PlayerPrefs.GetInt("botonPulsado", 1) == 2)
        {
                               
            Composicion = Instantiate(Resources.Load("tuto2")) as GameObject;
        }
        else if(PlayerPrefs.GetInt("botonPulsado", 1) == 3)
        {
                               
            Composicion = Instantiate(Resources.Load("tuto3")) as GameObject;
        }
        else
        {
           
            // Any other stored value, such as 0 or 4, picks a random layout. Random.value lies in
            // 0 to 1 inclusive, so the bands split it into about a third each: a = 0.2 gives
            // compo1, a = 0.5 gives compo3 and a = 0.9 gives compo4.
            float a = Random.value;
            if (a < 0.33){

            Composicion = Instantiate(Resources.Load("compo1")) as GameObject;
            }
            else if(a<0.66){
            Composicion = Instantiate(Resources.Load("compo3")) as GameObject;
            }
            else if(a<=1){
            // a <= 1 always holds for Random.value, so this branch acts as a plain else and one of
            // the layouts is always loaded.
            Composicion = Instantiate(Resources.Load("compo4")) as GameObject;
            }  

        
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        // FindWithTag returns null when no active object carries the tag, and a null object tests
        // false, so a new wave starts only on a frame with no enemy left.
        if (!GameObject.FindWithTag("enemigo"))
        {
            // i runs from 1 to 5, giving five placement attempts per wave; an attempt that finds
            // no eligible free point places nothing, so a wave can have fewer than five dragons.
            for(int i = 1; i<6; i=i+1){
                // Two independent draws: spawn chooses the dragon colour and aleatorio chooses the
                // spawn point.
                float spawn = Random.value;
                float aleatorio = Random.value;
                 // Colour bands: below 0.25 blue, below 0.5 green, below 0.75 red, otherwise
                 // yellow, about a quarter each.
                 if (spawn < 0.25)
                {
                     // Points are tried in order from 1 to 8, and point n is taken if it has no
                     // child and aleatorio is below n/10 (any value for point 8). The first match
                     // wins, so a draw passes over occupied points to the next higher one. With
                     // aleatorio = 0.35 and all points free, points 1 to 3 fail their thresholds
                     // and point 4 is used; if point 4 is occupied, point 5 is used instead.
                     if ((GameObject.FindWithTag("spawn1").transform.childCount == 0) && (aleatorio<0.1))
                {
                    // Instantiate creates the dragon at the prefab's stored pose; the next three
                    // lines attach it to the point and copy the point's world position and
                    // rotation.
                    enemigo = Instantiate(Resources.Load("mini_dragon_blue")) as GameObject;
                    // Parenting makes the point's childCount non-zero at once, which is how later
                    // attempts in this loop and in later waves see the point as taken; the point
                    // is free again only once it has no child.
                    enemigo.transform.parent = GameObject.FindWithTag("spawn1").transform;
                    enemigo.transform.position = GameObject.FindWithTag("spawn1").transform.position;
                    enemigo.transform.rotation = GameObject.FindWithTag("spawn1").transform.rotation;
                    
                }
                else if ((GameObject.FindWithTag("spawn2").transform.childCount == 0) && (aleatorio<0.2))
                {
                    // Reached when point 1 is taken or aleatorio is 0.1 or more; aleatorio = 0.15
                    // lands here if point 2 is free.
                    enemigo = Instantiate(Resources.Load("mini_dragon_blue")) as GameObject;
                    enemigo.transform.parent = GameObject.FindWithTag("spawn2").transform;
                    enemigo.transform.position = GameObject.FindWithTag("spawn2").transform.position;
                    enemigo.transform.rotation = GameObject.FindWithTag("spawn2").transform.rotation;
                }
                else if ((GameObject.FindWithTag("spawn3").transform.childCount == 0) && (aleatorio<0.3))
                {
                    // aleatorio = 0.25 first qualifies here; a lower value also lands here when
                    // points 1 and 2 are both taken.
                    enemigo = Instantiate(Resources.Load("mini_dragon_blue")) as GameObject;
                    enemigo.transform.parent = GameObject.FindWithTag("spawn3").transform;
                    enemigo.transform.position = GameObject.FindWithTag("spawn3").transform.position;
                    enemigo.transform.rotation = GameObject.FindWithTag("spawn3").transform.rotation;
                }
                else if ((GameObject.FindWithTag("spawn4").transform.childCount == 0) && (aleatorio<0.4))
                {
                    // With every point free, each of points 1 to 7 gets a tenth of the aleatorio
                    // range, so this point receives draws from 0.3 up to 0.4.
                    enemigo = Instantiate(Resources.Load("mini_dragon_blue")) as GameObject;
                    enemigo.transform.parent = GameObject.FindWithTag("spawn4").transform;
                    enemigo.transform.position = GameObject.FindWithTag("spawn4").transform.position;
                    enemigo.transform.rotation = GameObject.FindWithTag("spawn4").transform.rotation;
                }
                else if ((GameObject.FindWithTag("spawn5").transform.childCount == 0) && (aleatorio<0.5))
                {
                    // aleatorio = 0.45 with all points free lands here; if points 1 to 4 are all
                    // taken, any value below 0.5 does.
                    enemigo = Instantiate(Resources.Load("mini_dragon_blue")) as GameObject;
                    enemigo.transform.parent = GameObject.FindWithTag("spawn5").transform;
                    enemigo.transform.position = GameObject.FindWithTag("spawn5").transform.position;
                    enemigo.transform.rotation = GameObject.FindWithTag("spawn5").transform.rotation;
                }
                else if ((GameObject.FindWithTag("spawn6").transform.childCount == 0) && (aleatorio<0.6))
                {
                    // Draws from 0.5 up to 0.6 start here; when the lower points are taken, lower
                    // draws fall through to this point as well.
                    enemigo = Instantiate(Resources.Load("mini_dragon_blue")) as GameObject;
                    enemigo.transform.parent = GameObject.FindWithTag("spawn6").transform;
                    enemigo.transform.position = GameObject.FindWithTag("spawn6").transform.position;
                    enemigo.transform.rotation = GameObject.FindWithTag("spawn6").transform.rotation;
                }
                else if ((GameObject.FindWithTag("spawn7").transform.childCount == 0) && (aleatorio<0.7))
                {
                    // Point 7 needs aleatorio below 0.7, so draws of 0.7 or more can only reach
                    // point 8.
                    enemigo = Instantiate(Resources.Load("mini_dragon_blue")) as GameObject;
                    enemigo.transform.parent = GameObject.FindWithTag("spawn7").transform;
                    enemigo.transform.position = GameObject.FindWithTag("spawn7").transform.position;
                    enemigo.transform.rotation = GameObject.FindWithTag("spawn7").transform.rotation;
                }
                else if ((GameObject.FindWithTag("spawn8").transform.childCount == 0) && (aleatorio<=1))
                {
                    // aleatorio <= 1 always holds, so point 8 takes every draw that no earlier
                    // point accepted, which is 30 percent of draws when all points are free; if
                    // point 8 is taken too, this attempt places nothing.
                    enemigo = Instantiate(Resources.Load("mini_dragon_blue")) as GameObject;
                    enemigo.transform.parent = GameObject.FindWithTag("spawn8").transform;
                    enemigo.transform.position = GameObject.FindWithTag("spawn8").transform.position;
                    enemigo.transform.rotation = GameObject.FindWithTag("spawn8").transform.rotation;
                }
                }
                else if(spawn<0.50){
                    if ((GameObject.FindWithTag("spawn1").transform.childCount==0) && (aleatorio<0.1))
                    {
                        // Same pose-copying steps as the blue dragon; only the loaded prefab
                        // differs.
                        enemigo = Instantiate(Resources.Load("mini_dragon_green")) as GameObject;
                        enemigo.transform.parent = GameObject.FindWithTag("spawn1").transform;
                        enemigo.transform.position = GameObject.FindWithTag("spawn1").transform.position;
                        enemigo.transform.rotation = GameObject.FindWithTag("spawn1").transform.rotation;
                    }
                    else if((GameObject.FindWithTag("spawn2").transform.childCount==0) && (aleatorio<0.2))
                    {
                        enemigo = Instantiate(Resources.Load("mini_dragon_green")) as GameObject;
                        enemigo.transform.parent = GameObject.FindWithTag("spawn2").transform;
                        enemigo.transform.position = GameObject.FindWithTag("spawn2").transform.position;
                        enemigo.transform.rotation = GameObject.FindWithTag("spawn2").transform.rotation;
                    }
                    else if((GameObject.FindWithTag("spawn3").transform.childCount==0) && (aleatorio<0.3))
                    {
                        // For example, aleatorio = 0.12 with point 2 already taken by an earlier
                        // attempt in this wave falls through to here, since 0.12 is below 0.3.
                        enemigo = Instantiate(Resources.Load("mini_dragon_green")) as GameObject;
                        enemigo.transform.parent = GameObject.FindWithTag("spawn3").transform;
                        enemigo.transform.position = GameObject.FindWithTag("spawn3").transform.position;
                        enemigo.transform.rotation = GameObject.FindWithTag("spawn3").transform.rotation;
                    }
                    else if((GameObject.FindWithTag("spawn4").transform.childCount==0) && (aleatorio<0.4))
                    {
                        enemigo = Instantiate(Resources.Load("mini_dragon_green")) as GameObject;
                        enemigo.transform.parent = GameObject.FindWithTag("spawn4").transform;
                        enemigo.transform.position = GameObject.FindWithTag("spawn4").transform.position;
                        enemigo.transform.rotation = GameObject.FindWithTag("spawn4").transform.rotation;
                    }
                    else if((GameObject.FindWithTag("spawn5").transform.childCount==0) && (aleatorio<0.5))
                    {
                        enemigo = Instantiate(Resources.Load("mini_dragon_green")) as GameObject;
                        enemigo.transform.parent = GameObject.FindWithTag("spawn5").transform;
                        enemigo.transform.position = GameObject.FindWithTag("spawn5").transform.position;
                        enemigo.transform.rotation = GameObject.FindWithTag("spawn5").transform.rotation;
                    }
                    else if ((GameObject.FindWithTag("spawn6").transform.childCount==0) && (aleatorio<0.6))
                    {
                        enemigo = Instantiate(Resources.Load("mini_dragon_green")) as GameObject;
                        enemigo.transform.parent = GameObject.FindWithTag("spawn6").transform;
                        enemigo.transform.position = GameObject.FindWithTag("spawn6").transform.position;
                        enemigo.transform.rotation = GameObject.FindWithTag("spawn6").transform.rotation;
                    }
                    else if((GameObject.FindWithTag("spawn7").transform.childCount==0) && (aleatorio<0.7))
                    {
                        enemigo = Instantiate(Resources.Load("mini_dragon_green")) as GameObject;
                        enemigo.transform.parent = GameObject.FindWithTag("spawn7").transform;
                        enemigo.transform.position = GameObject.FindWithTag("spawn7").transform.position;
                        enemigo.transform.rotation = GameObject.FindWithTag("spawn7").transform.rotation;
                    }
                    else if((GameObject.FindWithTag("spawn8").transform.childCount==0) && (aleatorio<=1))
                    {
                        // Point 8 is again the catch-all, for aleatorio of 0.7 or more or when
                        // every lower eligible point is taken.
                        enemigo = Instantiate(Resources.Load("mini_dragon_green")) as GameObject;
                        enemigo.transform.parent = GameObject.FindWithTag("spawn8").transform;
                        enemigo.transform.position = GameObject.FindWithTag("spawn8").transform.position;
                        enemigo.transform.rotation = GameObject.FindWithTag("spawn8").transform.rotation;
                    }
                }
                else if(spawn<0.75){
                    if ((GameObject.FindWithTag("spawn1").transform.childCount==0) && (aleatorio<0.1))
                    {
                        // Parenting here marks point 1 as taken, so if a later attempt in this
                        // wave also draws aleatorio = 0.05, it moves on to point 2 or beyond.
                        enemigo = Instantiate(Resources.Load("mini_dragon_red")) as GameObject;
                         enemigo.transform.parent = GameObject.FindWithTag("spawn1").transform;
                        enemigo.transform.position = GameObject.FindWithTag("spawn1").transform.position;
                        enemigo.transform.rotation = GameObject.FindWithTag("spawn1").transform.rotation;
                    }
                    else if((GameObject.FindWithTag("spawn2").transform.childCount==0) && (aleatorio<0.2))
                    {
                        enemigo = Instantiate(Resources.Load("mini_dragon_red")) as GameObject;
                        enemigo.transform.parent = GameObject.FindWithTag("spawn2").transform;
                        enemigo.transform.position = GameObject.FindWithTag("spawn2").transform.position;
                        enemigo.transform.rotation = GameObject.FindWithTag("spawn2").transform.rotation;
                    }
                    else if((GameObject.FindWithTag("spawn3").transform.childCount==0) && (aleatorio<0.3))
                    {
                        enemigo = Instantiate(Resources.Load("mini_dragon_red")) as GameObject;
                         enemigo.transform.parent = GameObject.FindWithTag("spawn3").transform;
                        enemigo.transform.position = GameObject.FindWithTag("spawn3").transform.position;
                        enemigo.transform.rotation = GameObject.FindWithTag("spawn3").transform.rotation;
                    }
                    else if((GameObject.FindWithTag("spawn4").transform.childCount==0) && (aleatorio<0.4))
                    {
                        enemigo = Instantiate(Resources.Load("mini_dragon_red")) as GameObject;
                         enemigo.transform.parent = GameObject.FindWithTag("spawn4").transform;
                        enemigo.transform.position = GameObject.FindWithTag("spawn4").transform.position;
                        enemigo.transform.rotation = GameObject.FindWithTag("spawn4").transform.rotation;
                    }
                    else if((GameObject.FindWithTag("spawn5").transform.childCount==0) && (aleatorio<0.5))
                    {
                        enemigo = Instantiate(Resources.Load("mini_dragon_red")) as GameObject;
                         enemigo.transform.parent = GameObject.FindWithTag("spawn5").transform;
                        enemigo.transform.position = GameObject.FindWithTag("spawn5").transform.position;
                        enemigo.transform.rotation = GameObject.FindWithTag("spawn5").transform.rotation;
                    }
                    else if ((GameObject.FindWithTag("spawn6").transform.childCount==0) && (aleatorio<0.6))
                    {
                        enemigo = Instantiate(Resources.Load("mini_dragon_red")) as GameObject;
                         enemigo.transform.parent = GameObject.FindWithTag("spawn6").transform;
                        enemigo.transform.position = GameObject.FindWithTag("spawn6").transform.position;
                        enemigo.transform.rotation = GameObject.FindWithTag("spawn6").transform.rotation;
                    }
                    else if((GameObject.FindWithTag("spawn7").transform.childCount==0) && (aleatorio<0.7))
                    {
                        enemigo = Instantiate(Resources.Load("mini_dragon_red")) as GameObject;
                         enemigo.transform.parent = GameObject.FindWithTag("spawn7").transform;
                        enemigo.transform.position = GameObject.FindWithTag("spawn7").transform.position;
                        enemigo.transform.rotation = GameObject.FindWithTag("spawn7").transform.rotation;
                    }
                    else if((GameObject.FindWithTag("spawn8").transform.childCount==0) && (aleatorio<=1))
                    {
                        // Catch-all for red dragons, placed only if point 8 has no child.
                        enemigo = Instantiate(Resources.Load("mini_dragon_red")) as GameObject;
                        enemigo.transform.parent = GameObject.FindWithTag("spawn8").transform;
                        enemigo.transform.position = GameObject.FindWithTag("spawn8").transform.position;
                        enemigo.transform.rotation = GameObject.FindWithTag("spawn8").transform.rotation;
                    }
                }
                else if(spawn<=1){
                    if ((GameObject.FindWithTag("spawn1").transform.childCount==0) && (aleatorio<0.1))
                    {
                        // Yellow dragons follow the same placement thresholds and fall-through as
                        // the other colours.
                        enemigo = Instantiate(Resources.Load("mini_dragon_yellow")) as GameObject;
                         enemigo.transform.parent = GameObject.FindWithTag("spawn1").transform;
                        enemigo.transform.position = GameObject.FindWithTag("spawn1").transform.position;
                        enemigo.transform.rotation = GameObject.FindWithTag("spawn1").transform.rotation;
                    }
                    else if((GameObject.FindWithTag("spawn2").transform.childCount==0) && (aleatorio<0.2))
                    {
                        enemigo = Instantiate(Resources.Load("mini_dragon_yellow")) as GameObject;
                         enemigo.transform.parent = GameObject.FindWithTag("spawn2").transform;
                        enemigo.transform.position = GameObject.FindWithTag("spawn2").transform.position;
                        enemigo.transform.rotation = GameObject.FindWithTag("spawn2").transform.rotation;
                    }
                    else if((GameObject.FindWithTag("spawn3").transform.childCount==0) && (aleatorio<0.3))
                    {
                        enemigo = Instantiate(Resources.Load("mini_dragon_yellow")) as GameObject;
                         enemigo.transform.parent = GameObject.FindWithTag("spawn3").transform;
                        enemigo.transform.position = GameObject.FindWithTag("spawn3").transform.position;
                        enemigo.transform.rotation = GameObject.FindWithTag("spawn3").transform.rotation;
                    }
                    else if((GameObject.FindWithTag("spawn4").transform.childCount==0) && (aleatorio<0.4))
                    {
                        enemigo = Instantiate(Resources.Load("mini_dragon_yellow")) as GameObject;
                         enemigo.transform.parent = GameObject.FindWithTag("spawn4").transform;
                        enemigo.transform.position = GameObject.FindWithTag("spawn4").transform.position;
                        enemigo.transform.rotation = GameObject.FindWithTag("spawn4").transform.rotation;
                    }
                    else if((GameObject.FindWithTag("spawn5").transform.childCount==0) && (aleatorio<0.5))
                    {
                        enemigo = Instantiate(Resources.Load("mini_dragon_yellow")) as GameObject;
                         enemigo.transform.parent = GameObject.FindWithTag("spawn5").transform;
                        enemigo.transform.position = GameObject.FindWithTag("spawn5").transform.position;
                        enemigo.transform.rotation = GameObject.FindWithTag("spawn5").transform.rotation;
                    }
                    else if ((GameObject.FindWithTag("spawn6").transform.childCount==0) && (aleatorio<0.6))
                    {
                        enemigo = Instantiate(Resources.Load("mini_dragon_yellow")) as GameObject;
                         enemigo.transform.parent = GameObject.FindWithTag("spawn6").transform;
                        enemigo.transform.position = GameObject.FindWithTag("spawn6").transform.position;
                        enemigo.transform.rotation = GameObject.FindWithTag("spawn6").transform.rotation;
                    }
                    else if((GameObject.FindWithTag("spawn7").transform.childCount==0) && (aleatorio<0.7))
                    {
                        enemigo = Instantiate(Resources.Load("mini_dragon_yellow")) as GameObject;
                         enemigo.transform.parent = GameObject.FindWithTag("spawn7").transform;
                        enemigo.transform.position = GameObject.FindWithTag("spawn7").transform.position;
                        enemigo.transform.rotation = GameObject.FindWithTag("spawn7").transform.rotation;
                    }
                    else if((GameObject.FindWithTag("spawn8").transform.childCount==0) && (aleatorio<=1))
                    {
                        // Last fallback of the yellow branch; if point 8 also has a child, this
                        // attempt places nothing.
                        enemigo = Instantiate(Resources.Load("mini_dragon_yellow")) as GameObject;
                         enemigo.transform.parent = GameObject.FindWithTag("spawn8").transform;
                        enemigo.transform.position = GameObject.FindWithTag("spawn8").transform.position;
                        enemigo.transform.rotation = GameObject.FindWithTag("spawn8").transform.rotation;
                    }
}
            }
                
            
               
        }
    }
}
