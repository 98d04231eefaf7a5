/*
 * Edits the color of this object's Renderer material, or of its Light if there is no Renderer:
 * slider callbacks set one channel, and a pointer click picks a random opaque color.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ChangeColor : MonoBehaviour, IPointerClickHandler
{
	void OnEnable()
	{
	}

	public void SetRed( float value )
	{
		OnValueChanged( value, 0 );
	}

	public void SetGreen( float value )
	{
		OnValueChanged( value, 1 );
	}

	public void SetBlue( float value )
	{
		OnValueChanged( value, 2 );
	}

	public void OnValueChanged( float value, int channel )
	{
		Color to = Color.white;

		if( GetComponent<Renderer>() != null )
			to = GetComponent<Renderer>().material.color;
		else if( GetComponent<Light>() != null )
			to = GetComponent<Light>().color;

		// Channels 0, 1 and 2 are red, green and blue; the other channels keep the current values,
		// or white when neither component exists.
		to[ channel ] = value;

		if( GetComponent<Renderer>() != null )
			GetComponent<Renderer>().material.color = to;
		else if( GetComponent<Light>() != null )
			GetComponent<Light>().color = to;
	}

	public void OnPointerClick( PointerEventData data )
	{
		if( GetComponent<Renderer>() != null )
			GetComponent<Renderer>().material.color = new Color( Random.value, Random.value, Random.value, 1 );
		else if( GetComponent<Light>() != null )
			GetComponent<Light>().color = new Color( Random.value, Random.value, Random.value, 1 );
	}
}
