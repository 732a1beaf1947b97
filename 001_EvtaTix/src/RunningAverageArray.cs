/*
 * Keeps the mean of the last size values. It uses a circular buffer and a running sum, and each
 * Add swaps the overwritten slot's old value out of the sum.
 */
using System;

public class RunningAverageArray
{
	#region Member Variables

	private int _size;
	private float[] _values;
	private int _valuesIndex;
	private int _valueCount;
	private float _sum = 0f;
	private float _currentValue = 0f;

	#endregion
	
	public RunningAverageArray(int size)
	{
        // Sizes below 1 are clamped to 1, so there is always at least one slot.
        _size = Math.Max(size, 1);
		_values = new float[_size];
	}
	
	/// <summary>
	/// With size 3, adding 3, 6 and 9 returns 3, 4.5 and 6. Adding 12 then replaces the 3, so the
	/// sum goes from 18 to 27 and the result is 9.
	/// </summary>
	public float Add(float newValue)
	{
		var delta = newValue - _values[_valuesIndex]; // if array is not full, values start as 0f
		_values[_valuesIndex] = newValue;
		_sum += delta;
		_valuesIndex++;
		_valuesIndex %= _size;
		if (_valueCount < _size)
		{
			_valueCount++;
		}
		_currentValue = _sum / _valueCount;
		return _currentValue;
	}

    /// <summary>
    /// Reads 0 until the first Add.
    /// </summary>
    public float CurrentAverage
    {
        get
        {
            return _currentValue;
        }
    }
}
