/*
 * Drop-down style list that builds one PopListItem per option from a prefab and adds it to a grid.
 * It shows the selected option's text in a label and docks the selected row by scrolling the drag
 * panel. Options come in through OptionDic or OptionList. They are rebuilt into rows only after
 * Start has run, and Start also does the first build. Clicking a row updates the highlight and the
 * label, then fires the PlayMaker "OnClick" event. It then stores the new index and sends the
 * index to a target object through SendMessage. The finish events of the open and close animations
 * enable or disable the panel.
 */
using UnityEngine;
using PrideLor.Client.Logic;
using PrideLor.Client.Common;
using System.Collections.Generic;

public class PopListPanel : MonoBehaviour
{
	[SerializeField]
	private Vector3 m_Shifting = Vector3.zero;

	[SerializeField]
	private GameObject target;

	/// <summary>
	/// 函数名字
	/// </summary>
	[SerializeField]
	private string OnChangeSelectionFun;

	/// <summary>
	/// cur panle
	/// </summary>
	[SerializeField]
	private UIPanel m_popPanel;

	/// <summary>
	/// 页签的 基本
	/// </summary>
	[SerializeField]
	private UIDraggablePanel m_dragPanel;

	/// <summary>
	/// 停靠地点
	/// </summary>
	[SerializeField]
	private Transform m_Dock;

	/// <summary>
	/// 选项作为 物体
	/// </summary>
	[SerializeField]
	private GameObject m_listItemPrefab;	

	/// <summary>
	/// 整列的组件
	/// </summary>
	[SerializeField]
	private UISimpleGrid m_SimpleGrid;

	/// <summary>
	/// 自身
	/// </summary>
	[SerializeField]
	private UIPanel m_SelfPanel;

	/// <summary>
	/// 显示的 文本
	/// </summary>
	[SerializeField]
	private UILabel m_selectText;

	[SerializeField]
	private PlayMakerFSM m_playMaker;

	/// <summary>
	/// Maps each option index to its live row; highlighting and docking look rows up here, and
	/// RefreshUI rebuilds it.
	/// </summary>
	private Dictionary<int,PopListItem> coms = new Dictionary<int, PopListItem>();

	/// <summary>
	/// 刷新item是通过 委托来刷新UI的
	/// </summary>
	public System.Action<PopListItem> RefreshItem { get; set; }

	//索引/显示的值
	private Dictionary<int, string> options;
	/// <summary>
	/// A null value is replaced by an empty dictionary, so the list shows no rows rather than
	/// failing.
	/// </summary>
	public Dictionary<int, string> OptionDic {
		set { 
			options =  value;
			if(options == null) options = new Dictionary<int,string>();
			if(m_bStart) RefreshUI(); 
		}
	}

	/// <summary>
	/// Renumbers from zero and skips null or empty strings, so ["A", "", "B"] becomes {0:"A",
	/// 1:"B"}; a null list empties the options without a refresh.
	/// </summary>
	public List<string> OptionList
	{
		set { 
			if (options == null)	options = new Dictionary<int,string>(); 
			else options.Clear();
			int index = 0;
			if(value != null)
			{
				for(int i= 0;i< value.Count;i++)
				{
					if(string.IsNullOrEmpty(value[i])) continue;
					options.Add(index++,value[i]);
				}
				if(m_bStart) RefreshUI();
			}
		}
	}

	/// <summary>
	/// 如果你是通过 Option指定的话 那么curIndex 务必去自己指定,如果无值 或者索引不符合条件 那么 会将第一个放置到 到展示界面
	/// </summary>
	public int CurIndex { get; set; }

	/// <summary>
	/// Set in Start; setting options before Start only stores them, and Start does the first build.
	/// </summary>
	private bool m_bStart;
	// Use this for initialization
	void Start () {
		m_bStart = true;
		RefreshUI();
	}

	/// <summary>
	/// Rebuilds all rows in the dictionary's enumeration order. It then hides the separator on the
	/// last row built and scrolls the CurIndex row to the dock.
	/// </summary>
	void RefreshUI()
	{

		//reset
		for (int i = 0; i < m_popPanel.transform.childCount; i++) //清空 ，这样移动 不太好
		{
			// Old rows are destroyed through the Unity Destroy call, which removes them at the end
			// of the frame rather than at once.
			GameObject.Destroy(m_popPanel.transform.GetChild(i).gameObject);
		}
		coms.Clear();
		
		PopListItem item = null;
		if( options != null) //需要显示的 也就是实际值，这里也就显示是 如果未显示必须有默认值
		{
			Dictionary<int,string>.Enumerator m = options.GetEnumerator();
			while(m.MoveNext())
			{
				if(!string.IsNullOrEmpty(m.Current.Value))
				{
					item =  AddItem(m.Current.Key,m.Current.Value);
					if(null != item) { //刷新
						if(!coms.ContainsKey(m.Current.Key)){
							coms.Add(m.Current.Key,item);
						}
					}
				}
				
			}
		}
		// The last row added has no separator below it.
		if( null != item)
		{
			item.showSeprator = false;
			item.RefreshUI();
		}		
		RelocateMode(CurIndex);
	}

	/// <summary>
	/// 添加 选项
	/// </summary>
	/// <param name="name">Name.</param>
	PopListItem AddItem(int index,string name)
	{
		PopListItem popListItem = null;
		// Sets the label when this index is CurIndex, even if creating the row fails after that.
		GameObject _go = Instantiate(m_listItemPrefab,m_listItemPrefab.transform.localPosition,m_listItemPrefab.transform.localRotation) as GameObject;
		if (index == CurIndex) {
			m_selectText.text = name;
		}
		
		if(_go == null) return null;		
		GlobalFunc.SetFont(_go);
		
		PopListItem com = _go.GetComponent<PopListItem>();
		if(null != com)
		{
			com.OnSelect = OnSelect;
			com.IsCur = CurIndex == index;
			
			com.Index = index;
			com.ItemName = name;
			
			com.showSeprator = true;
			com.RefreshUI();
			
			if(RefreshItem != null)
				RefreshItem(com);
			
			m_SimpleGrid.AddItemToGrid(_go,m_Shifting);

			popListItem = com;
		}
		// A prefab copy without a PopListItem component is destroyed and yields null, so that
		// index gets no row in coms.
		if(null == popListItem)             
			Destroy(_go);

		return popListItem;
	}

	//重新定位
	void RelocateMode(int index){
		
		if(coms != null && coms.ContainsKey(index)){
			if(null != coms[index]){
				Vector3 gridlocalPos  = m_dragPanel.cachedTransform.InverseTransformPoint(coms[index].transform.position);
				Vector3 dockLocalPos = m_dragPanel.cachedTransform.InverseTransformPoint(m_Dock.position);
				
				Vector3 delta = dockLocalPos - gridlocalPos;					
				m_dragPanel.MoveRelative(delta,false);
				m_dragPanel.RestrictWithinBounds(true);
			}
		}

	}

	//选中了尺寸
	void OnSelect(int index)
	{
		// Unhighlights the old row through CurIndex, so CurIndex must be updated only after that
		// step.
		if(CurIndex != index) //相同的 不需要点
		{
			if(options != null && options.ContainsKey(index))
			{
				m_selectText.text = options[index];
				if(coms != null)
				{
					if(coms.ContainsKey(index)){ //当前选过的 选中
						coms[index].IsCur = true;
						coms[index].RefreshUI();
					}
					
					if(coms.ContainsKey(CurIndex)){ //上次选过的 不选中
						coms[CurIndex].IsCur = false;
						coms[CurIndex].RefreshUI();
					}
				}
				
			}
			
			m_playMaker.Fsm.Event("OnClick"); //开始伸缩把
			CurIndex = index;
			// With DontRequireReceiver, nothing fails if the target has no method by that name.
			target.SendMessage(OnChangeSelectionFun,index, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// 打开了页面
	/// </summary>
	void OnTanchuFinishEvent()
	{
		// Re-docks the current row each time the list finishes opening.
		SetPanelState(true);
		RelocateMode(CurIndex);
	}
	
	/// <summary>
	/// 关闭了页面
	/// </summary>
	void OnSuojinFinishEvent()
	{
		SetPanelState(false);
	}
	
	
	/// <summary>
	/// 开始 不开始
	/// </summary>
	/// <param name="stat">If set to <c>true</c> stat.</param>
	void SetPanelState(bool stat)
	{
		m_SelfPanel.enabled = stat;
	}


}
