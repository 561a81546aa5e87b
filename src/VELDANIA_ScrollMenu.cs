/*
 * Holds the scroll state for a menu area. _value is the content offset, ranging from min up to 0,
 * and rectCursor is a scrollbar cursor sized and placed in proportion to it. Update reads one
 * finger or the mouse each frame, moves _value by any drag inside rectArea, and calls Init again
 * to clamp the offset and refresh the cursor.
 */
using UnityEngine;

public class VELDANIA_ScrollMenu
{
	public bool isVertical;
	public Rect rectArea;
	public Rect rectCursor;
	public float _value;
	public float min;
	public bool showCursor;
	
	Vector3 lastMouse;
	
	// ----------------------------------------------
	// Init() : keeps the offset in range and sizes the cursor
	// ----------------------------------------------
	public void Init()
	{
		// The offset stays between min and 0, or at 0 when min is positive.
		_value = Mathf.Clamp(_value, Mathf.Min(min, 0), 0);
		
		float area = Length(rectArea);
		// The cursor covers the visible share of the content. With an area of 400 and min -400 the
		// cursor is 200 long, and an offset of -200 places it at 100.
		float cursor = area * area / (area - Mathf.Min(min, 0));
		float position = min < 0 ? (area - cursor) * _value / min : 0;
		
		if(isVertical){ rectCursor.height = cursor; rectCursor.y = position; }
		else{ rectCursor.width = cursor; rectCursor.x = position; }
	}
	
	// ----------------------------------------------
	// Update() : a drag inside the area moves the content with the finger
	// ----------------------------------------------
	public void Update()
	{
		Vector2 delta = Vector2.zero;
		Vector2 position;
		
		if(Input.touchCount == 1)
		{
			position = Input.touches[0].position;
			if(Input.touches[0].phase == TouchPhase.Moved) delta = Input.touches[0].deltaPosition;
		}
		else
		{
			position = Input.mousePosition;
			// There is no delta on the press frame, so movement is measured from the press point;
			// lastMouse is updated every frame.
			if(Input.GetMouseButton(0) && !Input.GetMouseButtonDown(0)) delta = Input.mousePosition - lastMouse;
			lastMouse = Input.mousePosition;
		}
		
		// Screen y runs up while GUI y runs down, so y is flipped before testing rectArea.
		if(delta != Vector2.zero && rectArea.Contains(new Vector2(position.x, Screen.height - position.y)))
		{
			// A vertical drag subtracts delta.y, so dragging up, which gives a positive screen
			// delta, lowers the offset and moves the content up.
			if(isVertical) _value -= delta.y;
			else _value += delta.x;
			Init();
		}
	}
	
	float Length(Rect rect)
	{
		if(isVertical) return rect.height;
		else return rect.width;
	}
}
