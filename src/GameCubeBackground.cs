/*
 * A press on a background tile becomes a hammer action. Grid coordinates are worked out from the
 * tile's local position, and wall tiles are ignored. In ChuiMode, a first press moves the
 * ChuiScript marker onto the tile and records it. Pressing the same tile again spends coins,
 * reports that cell as destroyed and leaves ChuiMode.
 */
using UnityEngine;

public class GameCubeBackground : MonoBehaviour {
    
    private int _xCo;
    private int _yCo;
    
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update ()
    {	
	}
    
    
    void OnPress (bool press)
    {   
        // Tiles are 80 units apart, with the row coming from y and the column from x. For example,
        // local (160, 240) gives _xCo 3 and _yCo 2.
        _xCo=(int)(this.transform.localPosition.y/80);
        _yCo=(int)(this.transform.localPosition.x/80);
        
        if(StageManager.GetInstance().BackgroundBlockWall (_xCo, _yCo) ){
            return;
        }
        
        if(GameEngine.GetInstance().ChuiMode)
        {
            if(press)
            {
                if(GameEngine.GetInstance ().ChuiX==_xCo && GameEngine.GetInstance().ChuiY==_yCo)
                {
                    DestroyByChui();
                    GameEngine.GetInstance().ChuiMode=false;
                }else{
                    ChuiScript.GetInstance().transform.localPosition=new Vector3(this.transform.localPosition.x+40f, this.transform.localPosition.y+40f, -2f);
                    GameEngine.GetInstance ().ChuiX=_xCo;
                    GameEngine.GetInstance ().ChuiY=_yCo;
                }
            }
            
            return;
        }
    }
    
    private void DestroyByChui()
    {
        UserManager.GetInstance().UseCorns(UserManager.GetInstance().CHUI_COST_CORNS);
        
        MusicManager.GetInstance().PlaySE(3, 100, 1);
        
        GameEngine.GetInstance().NotifyCubeDestroyed( _xCo, _yCo, gameObject, _xCo, _yCo, true);   
    }
}
