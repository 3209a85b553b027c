/*
 * On a click, resets the BackgroundBank image to the first sprite in BackgroundBankSprites and
 * then raises OnClickEvent. That event is hidden in the inspector, so its listeners are added from
 * code. Deselecting does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class DropdownEventHandller : MonoBehaviour, IPointerClickHandler, IDeselectHandler
{
    [SerializeField]
    private Image BackgroundBank;
    [SerializeField]
    private Sprite[] BackgroundBankSprites;

    [HideInInspector]
    public UnityEvent OnClickEvent;

    public void OnPointerClick(PointerEventData eventData)
    {
        BackgroundBank.sprite = BackgroundBankSprites[0];
        if(OnClickEvent != null)
        {
            OnClickEvent.Invoke();
        }
    }

    public void OnDeselect(BaseEventData eventData)
    {
        
    }
}
