/*
 * Checks the speed and view panel, the Shift and Return keys, and swimming. Each test uses a scene
 * from Jogo.Montar or scripts wired by hand on inactive objects. Montar builds the panel's object
 * inactive, so each panel test activates it first. Clicks go through SendMessage, and keys go
 * through Input.Press and Release, with Host.Step letting a frame see them. Every test starts with
 * empty PlayerPrefs, because Cena.Dispose clears them.
 */
using UnityEngine;
using Xunit;

public class ControlesTests : Cena {

	[Fact]
	public void PainelMudaVelocidadeEMouseGuardaEToca (){
		var jogo = Jogo.Montar();
		var navegar = Ativo(jogo.controle.correr.controle);
		Clicar(jogo.velocidades[0]);
		// The move speed starts at 10, and the −1 button lowers it to 9, which is saved under mv;
		// the display shows the speed minus 5.
		Assert.Equal(9, navegar.velocidadeAtual);
		Assert.Equal(9, PlayerPrefs.GetInt("mv"));
		Assert.Equal("4", navegar.mostradorMover.text);
		Assert.True(jogo.velocidades[0].ardio.isPlaying);
		Clicar(jogo.velocidades[3]);
		// The view starts at 10 and rises to 11. It is saved under vv, copied to the mouse
		// sensitivity and shown minus 1.
		Assert.Equal(11, PlayerPrefs.GetInt("vv"));
		Assert.Equal(11, navegar.mouse.sensitivityX);
		Assert.Equal("10", navegar.mostradorVisao.text);
	}

	[Fact]
	public void PainelFicaNosLimites (){
		var jogo = Jogo.Montar();
		var navegar = Ativo(jogo.controle.correr.controle);
		// Twelve clicks are more than either range needs: 10 − 12 stops at 6, shown as 1, and then
		// 6 + 12 stops at 15, shown as 10.
		foreach(var (botao, minimo, mostrado) in new[] { (0, 6, "1"), (1, 15, "10") }){
			for(var i = 0; i < 12; i++) Clicar(jogo.velocidades[botao]);
			Assert.Equal(minimo, navegar.velocidadeAtual);
			Assert.Equal(mostrado, navegar.mostradorMover.text);
		}
		// Sixteen clicks: 10 − 16 stops at 2, shown as 1, and then 2 + 16 stops at 16, shown as
		// 15.
		foreach(var (botao, limite, mostrado) in new[] { (2, 2, "1"), (3, 16, "15") }){
			for(var i = 0; i < 16; i++) Clicar(jogo.velocidades[botao]);
			Assert.Equal(limite, navegar.visao);
			Assert.Equal(limite, navegar.mouse.sensitivityX);
			Assert.Equal(mostrado, navegar.mostradorVisao.text);
		}
	}

	[Fact]
	public void PainelRestauraOQueFoiGuardado (){
		// Saved before the panel wakes: 7 shows as 2 and 5 shows as 4, by the same offsets.
		PlayerPrefs.SetInt("mv", 7);
		PlayerPrefs.SetInt("vv", 5);
		var navegar = Ativo(Jogo.Montar().controle.correr.controle);
		Assert.Equal(7, navegar.velocidadeAtual);
		Assert.Equal("2", navegar.mostradorMover.text);
		Assert.Equal(5, navegar.mouse.sensitivityX);
		Assert.Equal("4", navegar.mostradorVisao.text);
	}

	[Fact]
	public void ShiftAceleraEReturnAbreOPainel (){
		PlayerPrefs.SetInt("xtr", 0);
		var jogo = Jogo.Montar();
		var c = jogo.controle;
		var movimento = c.correr.motor.movement;
		Clicar(jogo.botoes[0]);
		Input.Press(KeyCode.LeftShift);
		// After 1 s of Shift the speeds are near 11, one above the resting 10; 150 more frames
		// bring them to 13, where they stay.
		Host.Step(50);
		Assert.InRange(movimento.maxForwardSpeed, 10.95f, 11.05f);
		Assert.Equal(movimento.maxForwardSpeed, movimento.maxSidewaysSpeed);
		Assert.Equal(movimento.maxForwardSpeed, movimento.maxBackwardsSpeed);
		Host.Step(150);
		Assert.Equal(13, movimento.maxForwardSpeed);
		Input.Release(KeyCode.LeftShift);
		Host.Step();
		Assert.Equal(10, movimento.maxBackwardsSpeed);
		Input.Press(KeyCode.Return);
		// GetKeyDown is true only in the frame after Press, so a key needs at least one Host.Step
		// to be seen.
		Host.Step(2);
		Input.Release(KeyCode.Return);
		Assert.True(c.correr.ajuste.active && Screen.showCursor);
		Input.Press(KeyCode.Return);
		Host.Step();
		Input.Release(KeyCode.Return);
		Assert.False(c.correr.ajuste.active || Screen.showCursor);
	}

	[Fact]
	public void ReturnNaoAbreOPainelDuranteAIntroducao (){
		var c = Jogo.Montar().controle;
		// Correr is switched on by hand with no menu click, so the intro is still running when
		// Return comes.
		c.correr.enabled = true;
		Input.Press(KeyCode.Return);
		Host.Step();
		Input.Release(KeyCode.Return);
		Assert.False(c.correr.ajuste.active);
	}

	[Fact]
	public void NadarMudaAGravidadeEOPulo (){
		var nadar = Novo<Nadar>();
		nadar.playerCtrl = Novo<CharacterMotor>();
		nadar.splash = nadar.gameObject.AddComponent<AudioSource>();
		nadar.underwater = Novo<AudioSource>();
		nadar.bolhas = Jogo.Objeto("bolhas");
		Ativo(nadar).gameObject.SendMessage("OnTriggerEnter", Jogador());
		Assert.Equal(3, nadar.playerCtrl.movement.gravity);
		Assert.False(nadar.playerCtrl.jumping.enabled);
		Assert.True(nadar.splash.isPlaying && nadar.underwater.isPlaying && nadar.bolhas.active);
		// 0.02f is slightly under 0.02, so 50 steps add up to just under 1 s, and the 51st step
		// ends a one-second wait.
		Host.Step(51);
		Assert.True(nadar.playerCtrl.jumping.enabled);
		Assert.False(nadar.bolhas.active);
		nadar.gameObject.SendMessage("OnTriggerExit", Jogador());
		Assert.Equal(20, nadar.playerCtrl.movement.gravity);
		Assert.False(nadar.underwater.isPlaying);
	}
}
