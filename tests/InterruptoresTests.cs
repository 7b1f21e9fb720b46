/*
 * Checks the switch scripts. They turn other components on or make objects active, and unless
 * permanente is set they switch themselves off. They fire after a wait, on trigger enter or exit,
 * on a click, or on becoming visible or invisible; one more script clears PlayerPrefs. The targets
 * are Rodar scripts switched off on active objects, and SendMessage feeds the triggers with a
 * collider.
 */
using UnityEngine;
using Xunit;

public class InterruptoresTests : Cena {

	// A behaviour on an active object, switched off, for the switches to turn on.
	static Rodar Desligado (){
		var alvo = Ativo(Novo<Rodar>());
		alvo.enabled = false;
		return alvo;
	}

	[Fact]
	public void LigarEAtivarDepoisDaEspera (){
		var alvo = Desligado();
		var ligar = Novo<Ligar>();
		ligar.componentes = new Component[] { alvo };
		ligar.tempo = 1;
		Ativo(ligar);
		var ativo = Jogo.Objeto("ativo");
		var inativo = Jogo.Objeto("inativo");
		ativo.SetActive(true);
		var ativar = Novo<Ativar>();
		ativar.objetos = new[] { ativo, inativo };
		ativar.espera = 1;
		ativar.permanente = false;
		Ativo(ativar);
		// 45 steps make 0.9 s, short of the one-second waits; the 10 steps after that pass them.
		Host.Step(45);
		Assert.False(alvo.enabled);
		Assert.False(inativo.active);
		Assert.True(ativar.enabled);
		Host.Step(10);
		Assert.True(alvo.enabled);
		Assert.False(ligar.enabled);
		Assert.True(inativo.active);
		// Each listed object flips: the active one goes inactive and the inactive one goes active.
		Assert.False(ativo.active);
		Assert.False(ativar.enabled);
	}

	[Fact]
	public void LigarSemListaPermanenteECancelado (){
		var vazio = Novo<Ligar>();
		vazio.componentes = new Component[0];
		// With an empty list, Ligar switches itself off as soon as it is activated.
		Assert.False(Ativo(vazio).enabled);
		var alvo = Desligado();
		var permanente = Novo<Ligar>();
		permanente.componentes = new Component[] { alvo };
		permanente.permanente = true;
		Ativo(permanente);
		Host.Step();
		// permanente keeps the Ligar on after it turns the target on.
		Assert.True(alvo.enabled && permanente.enabled);
		var outro = Desligado();
		var cancelado = Novo<Ligar>();
		cancelado.componentes = new Component[] { outro };
		cancelado.tempo = 1;
		Ativo(cancelado);
		Host.Step(25);
		// The stub keeps running the coroutines of a disabled script on an active object, so the
		// target staying off shows that Ligar drops the wait itself when it is disabled.
		cancelado.enabled = false;
		Host.Step(50);
		Assert.False(outro.enabled);
	}

	[Fact]
	public void GatilhosLigamPelaEtiquetaOuPorTodos (){
		var alvo = Desligado();
		var colidir = Novo<LigarAoColidir>();
		colidir.componentes = new Component[] { alvo };
		colidir.nome = "Player";
		// Only a collider tagged with nome counts.
		Ativo(colidir).gameObject.SendMessage("OnTriggerEnter", Jogador("Untagged"));
		Assert.False(alvo.enabled);
		colidir.gameObject.SendMessage("OnTriggerEnter", Jogador());
		Assert.True(alvo.enabled && colidir.enabled);
		var sair = Novo<LigarAoSairColisao>();
		sair.componentes = new Component[] { alvo };
		sair.ativar = false;
		Ativo(sair).gameObject.SendMessage("OnTriggerExit", Jogador("Untagged"));
		// With ativar false, the exit switches the target off, and an untagged collider is enough
		// to trigger it.
		Assert.False(alvo.enabled);
		var fisica = Novo<ColideLigaFisica>();
		var corpo = Ativo(Novo<Collider>());
		fisica.objeto = corpo.gameObject;
		corpo.gameObject.AddComponent<Rigidbody>();
		fisica.ativar = false;
		Ativo(fisica).gameObject.SendMessage("OnTriggerEnter", Jogador("Untagged"));
		Assert.False(fisica.objeto.rigidbody.useGravity);
		var corrente = Ativo(Novo<Corrente>());
		corrente.direcao = new Vector3(0, 10, 0);
		Host.Step();
		corrente.gameObject.SendMessage("OnTriggerStay", corpo);
		// direcao times the frame's 0.02 s: 10 × 0.02 = 0.2 is added to the velocity.
		Assert.Equal(0.2f, fisica.objeto.rigidbody.velocity.y, 4);
	}

	[Fact]
	public void GatilhoDesligadoIgnora (){
		var alvo = Desligado();
		var colidir = Novo<LigarAoColidir>();
		colidir.componentes = new Component[] { alvo };
		colidir.enabled = false;
		// The stub's SendMessage reaches disabled scripts too, so the target staying off comes
		// from the trigger's own check of enabled.
		Ativo(colidir).gameObject.SendMessage("OnTriggerEnter", Jogador());
		Assert.False(alvo.enabled);
	}

	[Fact]
	public void CliqueLigaUmaVezSemPermanente (){
		var alvo = Desligado();
		var clicar = Novo<LigarAoClicar>();
		clicar.componentes = new Component[] { alvo };
		clicar.permanente = false;
		Clicar(Ativo(clicar));
		Assert.True(alvo.enabled);
		Assert.False(clicar.enabled);
		alvo.enabled = false;
		// Once switched off by the first click, the script ignores the next one.
		Clicar(clicar);
		Assert.False(alvo.enabled);
	}

	[Fact]
	public void VisibilidadeLigaUmaVez (){
		var jaVisto = Desligado();
		var visto = Novo<LigarAoSerVisto>();
		visto.componentes = new Component[] { jaVisto };
		// The object is already visible when activated, so the script switches the target on at
		// once and turns itself off.
		visto.gameObject.AddComponent<MeshRenderer>().isVisible = true;
		Ativo(visto);
		Assert.True(jaVisto.enabled);
		Assert.False(visto.enabled);
		var alvo = Desligado();
		var depois = Novo<LigarAoSerVisto>();
		depois.componentes = new Component[] { alvo };
		depois.gameObject.AddComponent<MeshRenderer>();
		Ativo(depois);
		Assert.False(alvo.enabled);
		depois.gameObject.SendMessage("OnBecameVisible");
		Assert.True(alvo.enabled);
		alvo.enabled = false;
		// Only the first OnBecameVisible counts.
		depois.gameObject.SendMessage("OnBecameVisible");
		Assert.False(alvo.enabled);
		var sair = Ativo(Novo<LigarAoSairDeVista>());
		// Set after activation; this works because the list is used when the message comes.
		sair.componentes = new Component[] { alvo };
		sair.gameObject.SendMessage("OnBecameInvisible");
		Assert.True(alvo.enabled);
		alvo.enabled = false;
		sair.gameObject.SendMessage("OnBecameInvisible");
		Assert.False(alvo.enabled);
	}

	[Fact]
	public void ApagarSalvos (){
		PlayerPrefs.SetInt("xtr", 1);
		var apagar = Ativo(Novo<ClearPlayerPrefs>());
		// Activation alone clears the saved keys.
		Assert.False(PlayerPrefs.HasKey("xtr"));
		Assert.False(apagar.enabled);
	}
}
