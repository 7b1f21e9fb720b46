/*
 * xUnit tests that build the game with Jogo.Montar and drive it through Host.Step, SendMessage and
 * Clicar, checking the intro, the mode menu, star pickup and what is saved in PlayerPrefs. Saved
 * progress lives under "xtr" (star count), "xpos"/"ypos"/"zpos" (position), "ssar" plus a star id
 * (taken stars) and "zzz". Tests that need a returning player write these keys before calling
 * Montar, so the scene starts from that saved state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class JogoTests : Cena {

	[Fact]
	public void PrimeiroLancamentoPassaAIntroducaoDaOControleEAbreOHelp (){
		// With no saved keys, the game runs the intro, and the player has no control for the first
		// 870 steps.
		var c = Jogo.Montar().controle;
		var inicio = c.telaContinua.inicio;
		Host.Step(100);
		Assert.True(inicio.enabled);
		Assert.NotEqual(0, inicio.transform.position.y);
		Host.Step(770);
		Assert.False(c.telaContinua.motor.canControl);
		Host.Step(10);
		// Control arrives between steps 870 and 880, along with the star counter, the speed
		// message and running.
		Assert.True(c.estrelaPlacar.gameObject.active && c.telaContinua.motor.canControl && c.mensagemVelocidade.active && c.correr.enabled);
		Assert.False(c.help.active);
		while(!c.help.active) Host.Step();
		Host.Step(359);
		// While help is shown, time stays frozen for 359 steps; one more step restores normal
		// time.
		Assert.Equal(0, Time.timeScale);
		Host.Step();
		Assert.Equal(1, Time.timeScale);
		// Unity's object-to-bool conversion is false here, so the help object no longer exists.
		Assert.False(c.help);
	}

	[Fact]
	public void JogadorQueVoltaVeOMenuComOPlacarSalvoNaPosicaoSalva (){
		PlayerPrefs.SetInt("xtr", 2);
		PlayerPrefs.SetFloat("xpos", 1);
		PlayerPrefs.SetFloat("ypos", 2);
		PlayerPrefs.SetFloat("zpos", 3);
		var c = Jogo.Montar().controle;
		Assert.False(c.introducao.active);
		Assert.False(c.telaContinua.inicio.enabled);
		Assert.True(c.estrelaPlacar.gameObject.active && c.telaContinua.gameObject.active);
		Assert.Equal(2, c.telaContinua.placares[0]);
		Assert.Equal("x 2", c.placar.text);
		Assert.Equal(new Vector3(1, 2, 3), c.transform.position);
	}

	[Fact]
	public void MenuTrocaDeModoSoComOutroBotaoEOCliqueIniciaOModoEscolhido (){
		PlayerPrefs.SetInt("xtr", 1);
		var jogo = Jogo.Montar();
		var continua = jogo.controle.telaContinua;
		// placares holds one saved score per mode, and the counter shows the score of the selected
		// mode.
		continua.placares[1] = 9;
		// Hovering the button of the mode already selected changes nothing: no sound and the same
		// text.
		jogo.botoes[0].gameObject.SendMessage("OnMouseEnter");
		Assert.False(continua.audio.isPlaying);
		Assert.Equal("x 1", jogo.controle.placar.text);
		jogo.botoes[1].gameObject.SendMessage("OnMouseEnter");
		Assert.Equal(1, continua.modo);
		Assert.Same(continua.telas[1], continua.renderer.material.mainTexture);
		Assert.True(continua.audio.isPlaying);
		Assert.Equal("x 9", jogo.controle.placar.text);
		// The click starts the mode chosen by the last hover (mode 1 here), not the mode of the
		// clicked button, which is why the intro appears.
		Clicar(jogo.botoes[0]);
		Assert.True(jogo.controle.introducao.active);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ContinuarEscondeAsEstrelasPegasEDevolveOControle (bool especial){
		PlayerPrefs.SetInt("xtr", 1);
		// "ssar1" marks star id 1 as taken, so only that star should be hidden after continuing.
		PlayerPrefs.SetFloat("ssar1", 1);
		if(especial) PlayerPrefs.SetInt("zzz", 1);
		var jogo = Jogo.Montar();
		var c = jogo.controle;
		Clicar(jogo.botoes[0]);
		Assert.True(c.constelacao[0].gameObject.active);
		Assert.False(c.constelacao[1].gameObject.active);
		Assert.True(c.telaContinua.motor.canControl && c.mensagemVelocidade.active && c.correr.enabled);
		// The girassois component is enabled only when "zzz" was saved.
		Assert.Equal(especial, c.telaContinua.girassois.enabled);
		Assert.False(c.telaContinua.gameObject.active);
		Assert.False(Screen.showCursor);
	}

	[Fact]
	public void NovoJogoZeraAsEstrelasERepeteAIntroducao (){
		PlayerPrefs.SetInt("xtr", 1);
		PlayerPrefs.SetFloat("ssar0", 1);
		var jogo = Jogo.Montar();
		var c = jogo.controle;
		// Mode 1 must be selected by hovering before the click starts a new game.
		jogo.botoes[1].gameObject.SendMessage("OnMouseEnter");
		Clicar(jogo.botoes[1]);
		Assert.True(c.constelacao[0].gameObject.active);
		Assert.Equal(0, PlayerPrefs.GetFloat("ssar0"));
		Assert.Equal(0, c.estrelas);
		Assert.Equal(0, PlayerPrefs.GetInt("xtr"));
		Assert.True(c.introducao.active && c.telaContinua.inicio.enabled);
		// Right after the reset the counter still reads "x 3", and it reads "x 0" only after 330
		// steps.
		Assert.Equal("x 3", c.placar.text);
		Assert.Equal(0, c.telaContinua.transform.localScale.x);
		Host.Step(330);
		Assert.Equal("x 0", c.placar.text);
		Assert.False(c.correr.enabled);
		// Running starts only after 880 steps in total, the same intro length as on first launch.
		Host.Step(550);
		Assert.True(c.correr.enabled && c.mensagemVelocidade.active);
		Assert.False(c.telaContinua.gameObject.active);
	}

	[Fact]
	public void ContinuarUsaOIdDaEstrelaNosRegistros (){
		var jogo = Jogo.Montar();
		var estrela = jogo.controle.constelacao[0];
		// Saved keys use the star's id rather than its index, so id 7 reads and clears "ssar7".
		estrela.id = 7;
		PlayerPrefs.SetFloat("ssar7", 1);
		Clicar(jogo.botoes[0]);
		Assert.False(estrela.gameObject.active);
		jogo.botoes[1].gameObject.SendMessage("OnMouseEnter");
		Clicar(jogo.botoes[1]);
		Assert.True(estrela.gameObject.active);
		Assert.Equal(0, PlayerPrefs.GetFloat("ssar7"));
	}

	[Fact]
	public void JogadorPegaUmaEstrela (){
		var jogo = Jogo.Montar();
		var c = jogo.controle;
		var estrela = c.constelacao[1];
		// Console output is captured and then restored, so the "Stars, 1" log line can be checked
		// without leaving the console redirected.
		var saida = Console.Out;
		var pagina = new StringWriter();
		Console.SetOut(pagina);
		estrela.gameObject.SendMessage("OnTriggerEnter", jogo.jogador);
		Console.SetOut(saida);
		Assert.Contains("Stars, 1", pagina.ToString());
		Assert.Equal(1, c.estrelas);
		Assert.True(estrela.comemora.isPlaying);
		Assert.Equal("x 1", c.placar.text);
		Assert.Equal(1, PlayerPrefs.GetFloat("ssar1"));
		Assert.False(estrela.gameObject.active);
		Assert.Same(c.estrelaCompleta, c.estrelaPlacar.material.mainTexture);
		// The counter icon shows the full star for a while and returns to the empty one within 101
		// steps.
		Host.Step(101);
		Assert.Same(c.estrelaVazia, c.estrelaPlacar.material.mainTexture);
		// A taken star stays inactive even when it is activated again.
		estrela.gameObject.SetActive(true);
		Assert.False(estrela.gameObject.active);
	}

	[Fact]
	public void SoOJogadorPegaEstrelas (){
		var c = Jogo.Montar().controle;
		// A collider tagged "Untagged" is not treated as the player.
		c.constelacao[0].gameObject.SendMessage("OnTriggerEnter", Jogador("Untagged"));
		Assert.Equal(0, c.estrelas);
		Assert.True(c.constelacao[0].gameObject.active);
	}

	[Fact]
	public void EstrelaVistaSobeGiraMaisRapidoPertoEParaForaDeVista (){
		var estrelas = Jogo.Montar().controle.constelacao;
		// mover = -1 keeps star 2 still: it neither rises nor turns.
		estrelas[2].mover = -1;
		foreach(var estrela in estrelas){
			estrela.renderer.isVisible = true;
			estrela.gameObject.SendMessage("OnBecameVisible");
		}
		Host.Step(10);
		float perto = estrelas[0].transform.position.y, longe = estrelas[1].transform.position.y;
		// After 10 steps, star 0 (the closer one) has risen to between 1.3 and 1.45, higher than
		// star 1.
		Assert.InRange(perto, 1.3f, 1.45f);
		Assert.True(perto > longe && longe > 1);
		Assert.NotEqual(0, estrelas[0].transform.rotation.y);
		Assert.Equal(new Vector3(30, 1, 0), estrelas[2].transform.position);
		Assert.Equal(0, estrelas[2].transform.rotation.y);
		// Once invisible, the star stops rising; step 2 is the baseline, so that a move already in
		// progress can finish.
		estrelas[0].gameObject.SendMessage("OnBecameInvisible");
		Host.Step(2);
		perto = estrelas[0].transform.position.y;
		Host.Step(10);
		Assert.Equal(perto, estrelas[0].transform.position.y);
	}

	[Fact]
	public void EspecialPegaAsEstrelasQueRestamEGuardaZzz (){
		var c = Jogo.Montar().controle;
		// Star 1 is already inactive, so Especial must skip it and take stars 0 and 2.
		c.constelacao[1].gameObject.SetActive(false);
		var especial = Novo<Especial>();
		especial.estrelas = c.constelacao;
		Ativo(especial);
		// The first star counts as soon as Especial is activated, the next one after 3 steps, and
		// "zzz" is written only then.
		Assert.Equal(1, c.estrelas);
		Assert.False(PlayerPrefs.HasKey("zzz"));
		Host.Step(3);
		Assert.Equal(2, c.estrelas);
		Assert.Equal(1, PlayerPrefs.GetInt("zzz"));
		Assert.False(c.constelacao[2].gameObject.active);
	}

	[Fact]
	public void SairGuardaOPlacarEAPosicaoEOFocoEscondeOCursor (){
		var c = Jogo.Montar().controle;
		c.estrelas = 2;
		c.transform.position = new Vector3(4, 5, 6);
		c.gameObject.SendMessage("OnApplicationQuit");
		Assert.Equal(2, PlayerPrefs.GetInt("xtr"));
		Assert.Equal(new Vector3(4, 5, 6), new Vector3(PlayerPrefs.GetFloat("xpos"), PlayerPrefs.GetFloat("ypos"), PlayerPrefs.GetFloat("zpos")));
		Screen.showCursor = true;
		// The cursor remains visible while the menu screen is enabled and is hidden once it is
		// disabled.
		c.gameObject.SendMessage("OnApplicationFocus", true);
		Assert.True(Screen.showCursor);
		c.telaContinua.enabled = false;
		c.gameObject.SendMessage("OnApplicationFocus", true);
		Assert.False(Screen.showCursor);
	}
}
