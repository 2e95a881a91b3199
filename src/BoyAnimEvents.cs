using UnityEngine;
using UnityEngine.UI;

public class BoyAnimEvents : MonoBehaviour {

	Player boy;
	void Start () {
		boy = GetComponentInParent<Player>();
	}
	
    //o player não estava saindo do estado de início de pulo
    //causando a animação errada ao pular em queda
    //ao chamar o play novamente no fim da p. da animação o estado é atualizado

    public void play_stMove() 
	{
		// Restarts the move state so the fall animation is correct.
		boy.actor.stMove.play();
	}

    public void fire_stBow() 
	{
        // fire() does nothing in water.
        boy.bow.fire();
    }

    public void sfx_step()
    {
        // No footstep sound inside same-tag water.
        if(!boy.cols.water.inCollisionSameTag) boy.steps.Play();
    }
}
