using System;
using System.Collections;
using System.Collections.ObjectModel;

namespace Conecta
{
	public class GuiaExame
	{
		private int _indice;
		private ArrayList _guias;
		private ArrayList _exames;
		
		public GuiaExame(){

		}
		
		public GuiaExame(int indice, ArrayList guias, ArrayList exames){
			this._indice = indice;
			this._guias = guias;
			this._exames = exames;
		}
		
		/// <summary>
		/// Indice da coleção.
		/// </summary>
		public int Indice{
			get{return _indice;}
			set{_indice = value;}
		}
		/// <summary>
		/// Lista de Guias que acompanham aquela solicitação. Nossas Referencias sempre referem a partir do zero.
		/// </summary>
		public ArrayList Guias{
			get{return _guias;}
			set{_guias = value;}
		}
		/// <summary>
		/// Lista de Exames nas Guias.
		/// </summary>
		public ArrayList Exames{
			get{return _exames;}
			set{_exames = value;}
		}
	}
	
	public class GuiaExameCollection
	{
		public GuiaCollectionClass Items = new GuiaCollectionClass();
		
		public GuiaExameCollection(){
			
		}
	}
	
	public class GuiaCollectionClass: System.Collections.IEnumerable
	{
		private Collection<GuiaExame> m_coll = new Collection<GuiaExame>();
		/// <summary>
		/// Adiciona no indicie especificado, oque foi passado como parametro de Guia de Exame.
		/// </summary>
		public void Add(GuiaExame guia){
			try{
				foreach(GuiaExame i in m_coll){
					// An existing Indice is updated in place, keeping the first object and its
					// list position; the passed object is not stored.
					if(i.Indice == guia.Indice){
						i.Guias = guia.Guias;
						i.Exames = guia.Exames;
						return;
					}
				}
				m_coll.Add(guia);
			}catch(Exception e){
				// Rethrows with a prefix; the original exception type and stack trace are lost.
				throw new Exception("GuiaExameCollection - " + e.Message);
			}
		}
		public void Remove(GuiaExame guia){
			for(int i = 0; i < m_coll.Count;i++){
				// Matches by reference, so an equal Indice on a different object does not remove
				// the entry.
				if(guia == m_coll[i]){
					m_coll.Remove(guia);
					return;
				}
			}
		}
		public GuiaExame Item(int index){
			try{
				// Index is the list position, not Indice; out of range throws wrapped.
				return m_coll[index];
			}catch(Exception e){
				throw new Exception("GuiaExameCollection - " + e.Message);
			}
		}
		public System.Collections.IEnumerator GetEnumerator(){
			return m_coll.GetEnumerator();
		}
		public bool FindItem(int indice){
			foreach(GuiaExame i in m_coll){
				if(i.Indice == indice){
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Returns null when no group has that Indice.
		/// </summary>
		public GuiaExame Get(int indice){
			foreach(GuiaExame i in m_coll){
				if(i.Indice == indice){
					return i;
				}
			}
			return null;
		}
	}
}
