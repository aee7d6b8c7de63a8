/*
 * Stores an int array under a PlayerPrefs key as a Base64 string and reads it back. SetIntArray
 * sizes a buffer at four bytes per int plus one leading type byte, then calls the adapted encode
 * callback once per index, so ConvertFromInt writes each int's BitConverter bytes at offset
 * index*4+1. GetIntArray decodes the string and calls the adapted decode callback repeatedly, and
 * ConvertToInt uses the list's current count as its read position, so the growing list itself
 * serves as the cursor.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public delegate void ArrayEncodeCallback(IList values, byte[] bytes, int index);
public delegate void ListEncodeCallback(IList values, byte[] bytes);
public delegate void Int32ArrayEncoder(int[] values, byte[] bytes, int index);
public delegate void SingleArrayEncoder(float[] values, byte[] bytes, int index);
public delegate void Vector2ArrayEncoder(Vector2[] values, byte[] bytes, int index);
public delegate void Vector3ArrayEncoder(Vector3[] values, byte[] bytes, int index);
public delegate void QuaternionArrayEncoder(Quaternion[] values, byte[] bytes, int index);
public delegate void ColorArrayEncoder(Color[] values, byte[] bytes, int index);
public delegate void Int32ListEncoder(List<int> values, byte[] bytes);
public delegate void SingleListEncoder(List<float> values, byte[] bytes);
public delegate void Vector2ListEncoder(List<Vector2> values, byte[] bytes);
public delegate void Vector3ListEncoder(List<Vector3> values, byte[] bytes);
public delegate void QuaternionListEncoder(List<Quaternion> values, byte[] bytes);
public delegate void ColorListEncoder(List<Color> values, byte[] bytes);

// Keeps arrays in PlayerPrefs as Base64: one byte for the ArrayType, then 4 bytes for each int
public class PlayerPrefsX {

	public static void SetIntArray(string key, int[] intArray) {
		byte[] bytes = new byte[intArray.Length * 4 + 1];
		bytes[0] = (byte)ArrayType.Int32;
		ArrayEncodeCallback encode = Int32ArrayAdapter.Adapt(ConvertFromInt);
		for (int i = 0; i < intArray.Length; i++) {
			encode(intArray, bytes, i);
		}
		PlayerPrefs.SetString(key, Convert.ToBase64String(bytes));
	}

	public static int[] GetIntArray(string key) {
		List<int> intList = new List<int>();
		if (PlayerPrefs.HasKey(key)) {
			byte[] bytes = Convert.FromBase64String(PlayerPrefs.GetString(key));
			ListEncodeCallback decode = Int32ListAdapter.Adapt(ConvertToInt);
			// Reads while another int starts before the end of the buffer: with 9 bytes, counts 0
			// and 1 give 1<9 and 5<9 and read at offsets 1 and 5, then 9<9 stops with two ints; a
			// missing key skips this and gives an empty array.
			while (intList.Count * 4 + 1 < bytes.Length) {
				decode(intList, bytes);
			}
		}
		return intList.ToArray();
	}

	static void ConvertFromInt(int[] values, byte[] bytes, int index) {
		BitConverter.GetBytes(values[index]).CopyTo(bytes, index * 4 + 1);
	}

	// Reads the int after those already in the list
	static void ConvertToInt(List<int> values, byte[] bytes) {
		values.Add(BitConverter.ToInt32(bytes, values.Count * 4 + 1));
	}
}
