using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Turns mouse or touch input into touch events, and passes each to the registered processors in
/// ascending priority order.
/// </summary>
public class TouchController : MonoBehaviour
{
		
	private const string defaultName="TouchController";
		
	private Vector2 mouseDeltaPosition;
	
	private Vector2 mousePosition;	

	private TouchPhase mousePhase;
	
	private int mouseID = -1;
	
	private bool processBlocked;
	
	private bool ignoreTouchsUntilNextFrame;	

	private Dictionary<int,Vector2> positions = new Dictionary<int, Vector2>();
		
	// Propriedades
	
	private PriorityList<TouchProcessor> touchProcessors = new PriorityList<TouchProcessor>();
	private Dictionary<Type,TouchProcessor> mapProcessors = new Dictionary<Type, TouchProcessor>();	
	
	
	// Implementação de um singleton para interface estatica
	private static TouchController _instance = null;
	
	/// <summary>
	/// Uses an existing TouchController in the scene, or creates one on first use.
	/// </summary>
	private static TouchController instance
	{
		get
		{		
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(TouchController)) as TouchController;
 
                if (_instance == null)
                {
                    GameObject gameObject = new GameObject();
                    gameObject.name = defaultName;
                    _instance = gameObject.AddComponent<TouchController>();
                }
            }
			return _instance;
		}
	}
	// fim de implementacao do singleton
	
	// <summary> Inicializa a variaveis dependentes das componentes do GameObject. </summary>
	void Start ()
	{
		// Habilita o toque multiplo.
		Input.multiTouchEnabled = true;
	}	
	
	//atualizar no late update para o progesso processar as saidas antes
	void LateUpdate()
	{
		// While time is paused, touches are skipped, including the first frame after resuming.
		if(!(Time.timeScale>0))ignoreTouchsUntilNextFrame=true;
		if(ignoreTouchsUntilNextFrame){
			ignoreTouchsUntilNextFrame=false;
			return;
		}
		// On platforms other than Android and iPhone, the left mouse button is sent as a touch
		// with id -1.
		if( Application.platform!= RuntimePlatform.Android && Application.platform!= RuntimePlatform.IPhonePlayer )
		{
			// Para plataformas que nao usam o sistema novo de multitouch.
			mouseDeltaPosition = new Vector2(Input.mousePosition.x,Input.mousePosition.y)-mousePosition;
			mousePosition = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
			int id = mouseID;
			if(Input.GetMouseButtonDown(0)){
				mousePhase = TouchPhase.Began;
			}
			else if(Input.GetMouseButtonUp(0)){
				mousePhase=TouchPhase.Ended;
			}
			else if(Input.GetMouseButton(0)){
				if(mouseDeltaPosition==Vector2.zero)
					mousePhase=TouchPhase.Stationary;
				else
					mousePhase=TouchPhase.Moved;
			}
			else mousePhase = TouchPhase.Canceled;
			
			Vector2 position = mousePosition;
			Vector2 deltaPosition = mouseDeltaPosition;
			TouchPhase phase = mousePhase;
			processBlocked=false;
			for(int i = 0; i<touchProcessors.Count;i++)
			{
				touchProcessors[i].ProcessTouch(id,position,deltaPosition,phase);
				// A processor calling Block during its ProcessTouch stops the rest from seeing
				// this touch.
				if(processBlocked)break;
			}
		}
		else
		{
			for(int i = 0; i<Input.touchCount;i++)
			{	
				Touch touch = Input.GetTouch(i);
				int id = touch.fingerId;
				TouchPhase phase = touch.phase;
				Vector2 position = touch.position;
				// Calcula deltaPosition
				Vector2 deltaPosition;
				//Primeiro cuidado porque posições é facultativo no Touch estrutura
				if(positions.ContainsKey(id)){
					deltaPosition=touch.position-positions[id];
				}

				else {
					deltaPosition=Vector2.zero;
					// A new finger gets zero delta; its real position is stored just below.
					positions.Add(id,deltaPosition);
				}
				if(touch.phase!=TouchPhase.Ended && touch.phase!=TouchPhase.Canceled){
					positions[id]=position;
				}	
				else {
					// Ended or canceled fingers are forgotten, so a reused fingerId starts with
					// zero delta.
					positions.Remove(id);
				}

                //Para cada processador temos que ver se bloqueou para não executar a sequência posterior de processadores
				processBlocked=false;
				for(int j = 0; j<touchProcessors.Count;j++)
				{
					touchProcessors[j].ProcessTouch(id,position,deltaPosition,phase);
					if(processBlocked)break;
				}
			}
		}
	}	
	// Adiciona um processador de toque
	public static void AddTouchProcessor(int priority,Type type)
	{
		// Each type is registered once; repeat calls keep the first priority.
		if(HasTouchProcessor(type))return;
		if(!type.IsSubclassOf(typeof(TouchProcessor)))
		{
			Debug.Log("TouchController::Error registering processor: "+type.Name+" is not a Subclass of TouchProcessor");
			return;
		}
		instance.mapProcessors.Add(type,Activator.CreateInstance(type) as TouchProcessor);
		instance.touchProcessors.Add(priority,instance.mapProcessors[type]);
	}
	
	// Adiciona um processador de toque, sem se preocupar com a prioridade
	// inserido com uma prioridade intermediaria.
	public static void AddTouchProcessor(Type type){
		// Half of int.MaxValue leaves room for priorities both above and below.
		AddTouchProcessor(int.MaxValue/2,type);
	}
	
	public static bool HasTouchProcessor(Type type)
	{
		return instance.mapProcessors.ContainsKey(type);
	}
	public static void RemoveTouchProcessor(Type type)
	{
		if(!HasTouchProcessor(type))return;
		instance.touchProcessors.Remove(instance.mapProcessors[type]);
		instance.mapProcessors.Remove(type);
	}
	

	public static void Block(){
		instance.processBlocked=true;
	}
	public static void IgnoreTouchsUntilNextFrame() {
		instance.ignoreTouchsUntilNextFrame = true;
	}
}
