/*
 * xUnit tests for Transforma, which moves and turns its object through the steps in destino, built
 * with Jogo.Passo and Jogo.Caminho and advanced by Host.Step. Ligar activates the object and
 * enables the component, so each path starts moving only after it is set up.
 */
using UnityEngine;
using Xunit;

public class TransformaTests : Cena {

	static Transforma Ligar (Transforma caminho){
		caminho.gameObject.SetActive(true);
		caminho.enabled = true;
		return caminho;
	}

	[Fact]
	public void PassosCorremEmOrdemEsperamEDesligamNoFim (){
		var ligar = Ativo(Novo<Rodar>());
		ligar.enabled = false;
		// The second step turns to 90 degrees at 90 per unit of time and then waits 0.5.
		var passo = Jogo.Passo(0, 0, 2, 90, 0);
		passo.destino.velRot = 90;
		passo.espera = 0.5f;
		var caminho = Ligar(Jogo.Caminho("caminho", false, Jogo.Passo(0, 0, 2, 0, 1), passo));
		// The flag set here makes the first step enable the Rodar component once that step is
		// done.
		caminho.destino[0].ligar = ligar;
		caminho.destino[0].ativar = true;
		Host.Step(25);
		// The 2-unit move is about halfway after 25 steps and complete by step 52, when the index
		// moves to 1.
		Assert.InRange(caminho.transform.position.z, 0.95f, 1.05f);
		Host.Step(27);
		Assert.Equal(2, caminho.transform.position.z);
		Assert.True(ligar.enabled);
		Assert.Equal(1, caminho.indice);
		Host.Step(50);
		Assert.InRange(caminho.transform.eulerAngles.y, 89.9f, 90.1f);
		Assert.True(caminho.enabled);
		Host.Step(30);
		// A path without loop disables itself after its last step and wait.
		Assert.False(caminho.enabled);
	}

	[Fact]
	public void ReligarNoMeioDoPassoRecomecaOPasso (){
		var passo = Jogo.Passo(0, 0, 2, 0, 1);
		passo.espera = 2;
		var caminho = Ligar(Jogo.Caminho("caminho", true, passo));
		Host.Step(60);
		// Turning off and on mid-step, after a reset to the origin, restarts the step, so 25 steps
		// again reach about 1.
		caminho.enabled = false;
		caminho.transform.position = new Vector3(0, 0, 0);
		caminho.enabled = true;
		Host.Step(25);
		Assert.InRange(caminho.transform.position.z, 0.9f, 1.1f);
	}

	[Fact]
	public void VelocidadeFixaValeParaOPassoTodo (){
		var passo = Jogo.Passo(0, 0, 2, 0, 1);
		passo.velocidade = 4;
		var caminho = Ligar(Jogo.Caminho("caminho", false, passo));
		Host.Step(10);
		// A fixed speed of 4 gives about 0.8 of the 2 units after 10 steps.
		Assert.InRange(caminho.transform.position.z, 0.75f, 0.85f);
	}

	[Fact]
	public void CanalDesligadoNaoMexeNemEsperaPorEle (){
		var caminho = Jogo.Caminho("caminho", false, Jogo.Passo(0, 0, 5, 0, 0));
		// With mover off, the step does not move the object and is not waited on, so the path ends
		// within 2 steps.
		caminho.mover = false;
		Ligar(caminho);
		Host.Step(2);
		Assert.Equal(0, caminho.transform.position.z);
		Assert.False(caminho.enabled);
	}

	[Theory]
	[InlineData(true, false)]
	[InlineData(false, true)]
	public void UltimoPassoVoltaAoComecoOuFicaLigadoSePermanente (bool loop, bool permanente){
		var caminho = Jogo.Caminho("caminho", loop, Jogo.Passo(0, 0, 1, 0, 0), Jogo.Passo(0, 0, 2, 0, 0));
		caminho.permanente = permanente;
		Ligar(caminho);
		Host.Step(2);
		Assert.True(caminho.enabled);
		// With loop, the index wraps back to 0; with permanente, the component stays enabled on
		// the last step.
		Assert.Equal(loop ? 0 : 1, caminho.indice);
	}

	[Fact]
	public void SegundoTransformaDesligaOPrimeiro (){
		var primeiro = Jogo.Caminho("caminho", true, Jogo.Passo(0, 0, 1, 0, 1));
		var segundo = primeiro.gameObject.AddComponent<Transforma>();
		segundo.enabled = false;
		segundo.destino = new[] { Jogo.Passo(0, 0, -1, 0, 1) };
		Ligar(primeiro);
		// Enabling a second Transforma on the same object disables the first, so the move follows
		// the second one, toward negative z.
		segundo.enabled = true;
		Assert.False(primeiro.enabled);
		Host.Step(10);
		Assert.True(primeiro.transform.position.z < 0);
	}

	[Fact]
	public void CapturarEAplicarForaDoJogo (){
		// Outside play mode, capturar copies the current pose into step 0, transformar moves the
		// object back to it, and both flags clear themselves.
		Application.isPlaying = false;
		var caminho = Ligar(Jogo.Caminho("caminho", false, Jogo.Passo(0, 0, 2, 0, 1)));
		caminho.transform.position = new Vector3(1, 1, 1);
		caminho.transform.eulerAngles = new Vector3(0, 45, 0);
		caminho.capturar = true;
		Host.Step();
		var pose = caminho.destino[0].destino;
		Assert.Equal(new Vector3(1, 1, 1), pose.localPosition);
		Assert.Equal(caminho.transform.rotation, pose.rotation);
		caminho.transform.position = new Vector3(3, 3, 3);
		caminho.transformar = true;
		Host.Step();
		Assert.Equal(new Vector3(1, 1, 1), caminho.transform.position);
		Assert.False(caminho.transformar || caminho.capturar);
	}
}
