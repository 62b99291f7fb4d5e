/*
 * A touch control that works as both attack button and aiming stick. Pressing sets isAttack,
 * dragging moves the handle within the background ring, and Update turns the handle offset into a
 * unit direction in move. Drags inside the inner dead zone snap the handle back and clear
 * faceChange, while farther drags set faceChange and keep the handle inside the outer radius. When
 * GameManager reports a computer, the idle images are fully transparent; otherwise they are
 * faintly visible.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AttackButton : MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler,IPointerDownHandler,IPointerUpHandler
{
    public static AttackButton instanceAttackButton;


    public GameObject handle;
    public GameObject background;

    Image backgroundImage;
    Image handleImage;

    float smallRadius;
    float bigRadius;

    public Vector2 move;

    public float horizontal;
    public float vertical;
    public bool faceChange;

    RectTransform backgroundTran;
    RectTransform handleTran;
    RectTransform tran;
    public bool isAttack;


    Vector2 tran2D;

    float alpha;
    /// <summary>
    /// Keeps one instance: a later copy destroys its own GameObject, and the survivor persists
    /// across scene loads.
    /// </summary>
    void Awake()
    {
        if (instanceAttackButton == null)
        {
            instanceAttackButton = this;
        }
        else if (instanceAttackButton != this)
        {
            Destroy(this.gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    void Start() 
    {
        tran = GetComponent<RectTransform>();
        handleTran = handle.GetComponent<RectTransform>();
        handleImage = handle.GetComponent<Image>();
        backgroundTran = background.GetComponent<RectTransform>();
        backgroundImage = background.GetComponent<Image>();

        // The outer radius is half the background width and the dead zone is a sixth of it; a
        // 300-unit-wide background gives 150 and 50.
        bigRadius = backgroundTran.rect.width/2;
        smallRadius = backgroundTran.rect.width/6;

        // The button's screen position is captured once, so every drag distance is measured from
        // where it stood at Start.
        tran2D = new Vector2(tran.position.x,tran.position.y);
        if (GameManager.instanceGM.isComputer)
        {
            alpha = 0; 
        }
        else
        {
            alpha = 0.2f;
        }
        backgroundImage.color = new Vector4(255, 255, 255, alpha);
        handleImage.color = new Vector4(255, 255, 255, alpha);
    }

    void Update()
    {
        // Dividing by bigRadius does not change the direction once normalized, so move is a unit
        // vector, or zero when the handle is centred.
        move = (handleTran.localPosition/bigRadius).normalized;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        
    }

    
    public void OnDrag(PointerEventData eventData)
    {
        // Radii are in canvas units and are scaled by Screen.height/200 before comparison with
        // pointer pixels; a 50-unit dead zone on a 1080-pixel-tall screen covers 270 pixels.
        if (Vector2.Distance(eventData.position, tran2D) <= smallRadius*Screen.height/200)
        {
            handleTran.localPosition = new Vector3(0, 0, 0); 
            faceChange = false;
            return;
        }
        else
        {
            faceChange = true;
        }
        backgroundImage.color = new Vector4(255, 255, 255, 0.8f);
        if (Vector2.Distance(eventData.position, tran2D) <= bigRadius*Screen.height/200)
        {
            handleTran.position = eventData.position;
        }
        else 
        {
            // Beyond the outer ring, the handle is pinned to the ring edge in the drag direction.
            handleTran.localPosition = ((eventData.position - tran2D).normalized * bigRadius);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {

        // Releasing a drag recentres the handle and returns the background to its idle alpha.
        handleTran.localPosition = new Vector3(0, 0, 0);
        faceChange = false;
        backgroundImage.color = new Vector4(255, 255, 255, alpha);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // isAttack stays true from press to release, whether or not a drag happens.
        isAttack = true;
        handleImage.color = new Vector4(255, 255, 255, 0.8f);
        
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        handleImage.color = new Vector4(255, 255, 255, alpha);
        isAttack = false;
    }

  
}
