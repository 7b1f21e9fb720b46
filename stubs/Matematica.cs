// Stand-in for the Unity engine, not the engine: the vector, rotation and number math the scripts
// call. Euler angles are in degrees, applied Z, then X, then Y.
using System;

namespace UnityEngine {

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public static Vector3 operator * (Vector3 v, float f){
			return new Vector3(v.x * f, v.y * f, v.z * f);
		}

		public static float Distance (Vector3 a, Vector3 b){
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}

		public static Vector3 MoveTowards (Vector3 atual, Vector3 alvo, float passo){
			float distancia = Distance(atual, alvo);
			if(distancia <= passo || distancia == 0) return alvo;
			float parte = passo / distancia;
			return new Vector3(atual.x + (alvo.x - atual.x) * parte, atual.y + (alvo.y - atual.y) * parte, atual.z + (alvo.z - atual.z) * parte);
		}
	}

	public struct Quaternion {

		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w){
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		internal static Quaternion Produto (Quaternion a, Quaternion b){
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		static Quaternion Eixo (float graus, float x, float y, float z){
			double meio = graus * Math.PI / 360;
			float s = (float)Math.Sin(meio);
			return new Quaternion(x * s, y * s, z * s, (float)Math.Cos(meio));
		}

		internal static Quaternion DeEuler (Vector3 e){
			return Produto(Produto(Eixo(e.y, 0, 1, 0), Eixo(e.x, 1, 0, 0)), Eixo(e.z, 0, 0, 1));
		}

		internal Vector3 Euler (){
			double seno = Math.Max(-1, Math.Min(1, -2 * (y * z - w * x)));
			return new Vector3(Graus(Math.Asin(seno)), Graus(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
				Graus(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
		}

		static float Graus (double radianos){
			return (float)((radianos * 180 / Math.PI + 360) % 360);
		}

		/// <summary>
		/// Turns from toward to by at most passo degrees, along the shorter arc.
		/// </summary>
		public static Quaternion RotateTowards (Quaternion de, Quaternion para, float passo){
			double cos = de.x * para.x + de.y * para.y + de.z * para.z + de.w * para.w;
			double angulo = Math.Acos(Math.Min(Math.Abs(cos), 1));
			if(angulo == 0 || passo >= angulo * 360 / Math.PI) return para;
			double t = passo / (angulo * 360 / Math.PI), sinal = cos < 0 ? -1 : 1;
			double a = Math.Sin((1 - t) * angulo) / Math.Sin(angulo), b = sinal * Math.Sin(t * angulo) / Math.Sin(angulo);
			return new Quaternion((float)(a * de.x + b * para.x), (float)(a * de.y + b * para.y), (float)(a * de.z + b * para.z), (float)(a * de.w + b * para.w));
		}
	}

	public static class Mathf {

		public static float Abs (float valor){
			return Math.Abs(valor);
		}

		public static float MoveTowards (float atual, float alvo, float passo){
			if(Math.Abs(alvo - atual) <= passo) return alvo;
			return atual + Math.Sign(alvo - atual) * passo;
		}
	}

	public struct Color {

		public float r, g, b, a;
	}
}
