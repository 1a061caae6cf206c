using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the scenes through the example's builders and drives them with its commands.
/// </summary>
public abstract class Prueba {

	static Prueba() {
		Escenas.Registrar();
	}

	protected static void Inicio() {
		Motor.Cargar("Inicio");
		C("wait 0");
	}

	/// <summary>
	/// Enters Mapa from Inicio, as BtnEntrar does, and runs its first frame.
	/// </summary>
	protected static void Mapa() {
		Inicio();
		C("click BtnEntrar", "wait 0");
	}

	protected static void C(params string[] comandos) {
		foreach (string c in comandos) {
			Anfitrion.Ejecutar(c);
		}
	}

	protected static GameObject O(string nombre) {
		return Anfitrion.Buscar(nombre);
	}

	protected static T Comp<T>(string nombre) where T : class {
		return O(nombre).GetComponent<T>();
	}

	protected static Vector3 Pos(string nombre) {
		return O(nombre).transform.localPosition;
	}

	/// <summary>
	/// What the commands print.
	/// </summary>
	protected static string Salida(params string[] comandos) {
		TextWriter antes = Console.Out;
		StringWriter s = new StringWriter();
		Console.SetOut(s);
		try {
			C(comandos);
		} finally {
			Console.SetOut(antes);
		}
		return s.ToString();
	}
}
