// Stand-in for the EasyUI picker wheel asset (not the asset itself): Spin turns the wheel for the given
// seconds to the given piece, then raises the spin-end event (the scene wires it to the screen).
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace EasyUI.PickerWheelUI
{
    public class PickerWheel : MonoBehaviour
    {
        public UnityEvent onSpinEnd = new UnityEvent();

        public bool IsSpinning { get; private set; }

        /// <summary>The piece the wheel shows: the card's value, its suit or column, the result and the ratio.</summary>
        public int Value, Card, Result, Multiplier;

        public void Spin(int value, int multiplier, int card, int duration, int result)
        {
            StopAllCoroutines();
            StartCoroutine(Turn(value, multiplier, card, duration, result));
        }

        private IEnumerator Turn(int value, int multiplier, int card, int duration, int result)
        {
            IsSpinning = true;
            yield return new WaitForSeconds(duration);
            Value = value;
            Multiplier = multiplier;
            Card = card;
            Result = result;
            IsSpinning = false;
            onSpinEnd.Invoke();
        }
    }
}
