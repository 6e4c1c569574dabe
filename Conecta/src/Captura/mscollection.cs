/*
 * Holds Windows Forms reached through frmCollection.Forms, keeping one form per exact Name. Add
 * skips duplicates, Remove drops by reference, and Item, FindItem and Get look up by position or
 * name. Errors in Add and Item show a message box instead of propagating.
 */
using System;
using System.Windows.Forms;
using System.Collections.ObjectModel;

namespace Captura
{
		/// <summary>
		/// COLECCIONAR FORMULARIOS
		/// </summary>
	public class frmCollection
	{
		public FormsCollectionClass Forms = new FormsCollectionClass();
		
		public frmCollection(){}
	}
	
	public class FormsCollectionClass: System.Collections.IEnumerable
	{
		private Collection<Form> m_coll = new Collection<Form>();
		
		public void Add(Form f){
			try{
				foreach(Form i in m_coll){
					// Exact, case-sensitive match: a second form with the same Name is silently
					// not added.
					if(i.Name == f.Name){
						return;
					}
				}
				m_coll.Add(f);
			}catch(Exception e){
				MessageBox.Show(e.Message, "frmCollection");
			}
		}
		public void Remove(Form f){
			for(int i = 0; i < m_coll.Count;i++){
				// Reference equality, so a different form with the same Name is not removed.
				if(f == m_coll[i]){
					m_coll.Remove(f);
					return;
				}
			}
		}
		public Form Item(int index){
			try{
				return m_coll[index];
			}catch(Exception e){
				MessageBox.Show(e.Message, "Recuperando Formulario");
				// An invalid index, e.g. 5 with three forms, returns null after the message.
				return null;
			}
		}
		public System.Collections.IEnumerator GetEnumerator(){
			return m_coll.GetEnumerator();
		}
		public bool FindItem(string name){
			foreach(Form i in m_coll){
				// Case-insensitive, unlike Add, and the same as Get.
				if(i.Name.ToLower() == name.ToLower()){
					return true;
				}
			}
			return false;
		}
		public Form Get(string name){
			foreach(Form i in m_coll){
				// Case-insensitive, as FindItem, so a form FindItem reports is returned.
				if(i.Name.ToUpper() == name.ToUpper()){
					return i;
				}
			}
			return null;
		}
	}
}
