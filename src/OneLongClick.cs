/*
 * Tells a long press from a tap. Pointer down on this object starts timing, and Update adds frame
 * time while the left mouse button is held. It fires OnLongClick once ClickDuration seconds pass,
 * or OnOneClick if the button is released first. The release is read through
 * Input.GetMouseButtonUp(0), not OnPointerUp.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class OneLongClick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public float ClickDuration = 2;
    public UnityEvent OnLongClick;
    public UnityEvent OnOneClick;
    private bool clicking = false;
    private float totalDownTime = 0;

    public void OnPointerDown(PointerEventData eventData)
    {
       totalDownTime = 0; 
       clicking = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
    }

    void Update()
    {
        if(clicking && Input.GetMouseButton(0))
        {
            totalDownTime += Time.deltaTime;
            if(totalDownTime >= ClickDuration)
            {
                // Clearing the flag here means the later button release does not also fire
                // OnOneClick, so each press raises only one event.
                clicking = false;
                OnLongClick.Invoke();
            }
        }
        if(clicking && Input.GetMouseButtonUp(0))
        {
            clicking = false;
            OnOneClick.Invoke();
        }
    }
}
