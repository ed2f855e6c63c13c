/*
 * Colour helpers built on UnityEngine.Random: random colours with one, two or three channels set,
 * luminance-based brightness shifts, scaling, and random weighted mixes of three colours.
 */
using UnityEngine;

namespace dramenex.utils
{
	public static class ColorUtil
	{
		/**
		 * 获取亮度
		 */
		public static Color getLight(Color color) {
			// Weights are the 0.299/0.587/0.114 luma factors; channels are scaled, not summed, so
			// white becomes (0.299, 0.587, 0.114) with alpha kept.
			color.r = color.r * 0.299f;
			color.g = color.g * 0.587f;
			color.b = color.b * 0.114f;
		return color;
	}
		
		/**
		 * 获取随机颜色
		 */
		public static Color randomColor() {
			Color result = new Color(Random.Range(0, 1f), Random.Range(0, 1f), Random.Range(0, 1f), 1f);
			return result;
		}

		/**
		 * 获取随机颜色
		 */
		public static Color randomColor(RandomColorMode mode) {
			return randomColor(new Vector2(0,1),mode);
		}


		/**
		 * 获取随机颜色
		 */
		public static Color randomColor(Vector2 range,RandomColorMode mode) {
			// Random.Range(0, 100) yields 0..99, so index 0 comes up 34 times in 100 and indexes 1
			// and 2 33 times each.
			int index = Random.Range(0, 100) % 3;

			Color color = new Color ();
			// TWO zeroes the channel at index and randomises the other two; ONE randomises only
			// that channel; any other mode randomises all three.
			if (mode == RandomColorMode.TWO) {
				color.r = index == 0 ? 0: Random.Range(range.x, range.y);
				color.g = index == 1 ? 0: Random.Range(range.x, range.y);
				color.b = index == 2 ? 0: Random.Range(range.x, range.y);
			}
			else if (mode == RandomColorMode.ONE) {
				color.r = index == 0 ? Random.Range(range.x, range.y): 0;
				color.g = index == 1 ? Random.Range(range.x, range.y): 0;
				color.b = index == 2 ? Random.Range(range.x, range.y): 0;
			}
			else {
				color.r = Random.Range(range.x, range.y);
				color.g = Random.Range(range.x, range.y);
				color.b = Random.Range(range.x, range.y);
			}
			color.a = 1;
			return color;
		}
		
		/**
		 * 获取随机值（在原先基础上）
		 */
		static public Color randomOffset(Color color, float offset) {
			float luminance = (color.r + color.g + color.b) / 3;
			// total lies within offset of the channel mean, which must be nonzero: colour (0.2,
			// 0.4, 0.6), offset 0.1, random 0.75 gives 0.4 + 0.15 - 0.1 = 0.45, so off = 1.125 and
			// the result is (0.225, 0.45, 0.675).
			float total = luminance + Random.Range(0f, 1f) * 2 * offset - offset;
			float off = total / luminance;
			return setOffset(color, off);
		}
		
		/**
		 * 偏移
		 */
		static public Color setOffset(this Color color, float offset) {
			Color result = new Color ();
			result.r = color.r * offset;
			result.g = color.g * offset;
			result.b = color.b * offset;
			result.a = color.a;
			return result;
		}

		/**
		 * 偏移
		 */
		static public Color randomOffset(Color color, float offset, OffsetMode mode) {
			// NORMAL picks number in [0, 2], ADD in [1, 2], LESS in [0, 1]; any other mode keeps
			// 1, making off exactly 1 and returning the colour unchanged.
			float number = 1;
			if (mode == OffsetMode.NORMAL) {
				number = Random.Range(0f, 1f) * 2;
			}
			else if (mode == OffsetMode.ADD) {
				number = Random.Range(0.5f, 1f) * 2;
			}
			else if (mode == OffsetMode.LESS) {
				number = Random.Range(0f, 0.5f) * 2;
			}
			
			float luminance = (color.r + color.g + color.b) / 3;

			float total = luminance + number * offset - offset;
			float off = total / luminance;
			
			Color result = new Color(){
				r = color.r * off,
				g = color.g * off,
				b = color.b * off,
				a = color.a
			};
			return result;
		}
		
		/**
		 * 混合（取反：替换）
		 */
		static public Color getGrey(Color color, float grey) {
			Color result = new Color(){
				r = grey * color.r,
				g = grey * color.g,
				b = grey * color.b,
				a = 1
			};
			return result;
		}

		
		/**
		 * 随机混合
		 */
		static public Color randomMix(Color color1, Color color2, Color color3, float grey) {
			// g, b and a here are the mixing weights for color1, color2 and color3; the weight
			// chosen by index is scaled by grey, then all three are normalised to sum to 1.
			int index = Random.Range (0, 100) % 3;
			
			float r = Random.Range(0f, 1f);
			float g = index == 0 ? r * grey : r;
			r = Random.Range(0f, 1f);
			float b = index == 1 ? r * grey : r;
			r = Random.Range(0f, 1f);
			float a = index == 2 ? r * grey : r;
			
			float total = g + b + a;
			g /= total;
			b /= total;
			a /= total;
			
			Color result = new Color(){
				r = g * color1.r + b * color2.r + a * color3.r,
				g = g * color1.g + b * color2.g + a * color3.g,
				b = g * color1.b + b * color2.b + a * color3.b,
				a = 1,
			};
			return result;
		}
		
		/**
		 * 随机混合
		 */
		static public Color randomMix(Color color1, Color color2, Color color3, float grey1, float grey2, float grey3) {
			// index runs 1..6, so its bits scale at least one and at most two of the three weights
			// by their grey factors.
			int index = Random.Range (1, 7);
			
			float r = Random.Range(0f, 1f);
			float g = ((index & 1) == 1) ? r * grey1 : r;
			r = Random.Range(0f, 1f);
			float b = ((index & 2) == 2) ? r * grey2 : r;
			r = Random.Range(0f, 1f);
			float a = ((index & 4) == 4) ? r * grey3 : r;
			
			float total = g + b + a;
			g /= total;
			b /= total;
			a /= total;
			
			Color result = new Color(){
				r = g * color1.r + b * color2.r + a * color3.r,
				g = g * color1.g + b * color2.g + a * color3.g,
				b = g * color1.b + b * color2.b + a * color3.b,
				a = 1,
			};
			return result;
		}

	}
}
