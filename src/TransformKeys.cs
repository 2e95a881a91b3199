/*
 * Interpolates its object's position, rotation and/or scale between p1 and p2 as a progress value
 * runs from 0 toward valorDesativacao over tempo seconds, then invokes onFinish. Each setValor
 * call also passes the same progress to every TransformKeys in setValues. One driver can therefore
 * move several objects in step.
 */
using UnityEngine;
using UnityEngine.Events;

public class TransformKeys : MonoBehaviour {
	[System.Serializable]
	public struct TipoTransform {
		public bool posicao;
		public bool rotacao;
		public bool escala;
		
		public TipoTransform(bool p, bool r, bool e) {
			posicao = p;
			rotacao = r;
			escala = e;
		}
	};
	
	[SerializeField][HideInInspector] private float valor;
	[HideInInspector] public bool revertido;
	public Transform p1, p2;
	public TransformKeys[] setValues;
	public UnityEvent onFinish;

	public AnimationCurve curva = AnimationCurve.Linear(0, 0, 1, 1);
	/// <summary>
	/// tempo is the number of seconds for progress to go from 0 to 1. valorDesativacao is the
	/// progress between 0 and 1 at which playback stops, and 0 or less means it never stops.
	/// </summary>
	public float tempo = 1, valorDesativacao = 1; //0-1
	public TipoTransform aplicar = new TipoTransform(true, true, false);
	//------------------------------------------------------------------------------------------
	public void play() {
		valor = 0;
		enabled = true;
	}
	/// <summary>
	/// Unlike play, this leaves an animation that is already running untouched instead of
	/// restarting it.
	/// </summary>
	public void playOnDisabled() {
		if(!enabled) {
			valor = 0;
			enabled = true;
		}
	}
	//------------------------------------------------------------------------------------------
	void Update() {
		// With tempo 2 and frames of 0.5 s, progress goes 0.25, 0.5, 0.75, 1.
		valor += Time.deltaTime / tempo;
		if(valorDesativacao > 0 && valor >= valorDesativacao) {
			// Clamping before setValor makes the final frame land exactly on the stop point.
			valor = valorDesativacao;
			enabled = false;
			onFinish.Invoke();
		}
		setValor(valor);
	}

	public float getValor() {
		return valor;
	}
	public void setValor(float valor) {
		this.valor = valor;
		if(aplicar.posicao) {
			transform.position = Vector3.Lerp(p1.position, p2.position, curva.Evaluate(valor));
		}
		if(aplicar.rotacao) {
			transform.rotation = Quaternion.Lerp(p1.rotation, p2.rotation, curva.Evaluate(valor));
		}
		if(aplicar.escala) {
			transform.localScale = Vector3.Lerp(p1.localScale, p2.localScale, curva.Evaluate(valor));
		}
		// Followers receive the raw progress and apply their own curve, endpoints and flags to it.
		foreach(TransformKeys item in setValues) item.setValor(valor);
	}
}
