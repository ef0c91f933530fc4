using System;
using System.Collections.Generic;
using Functional;

namespace Instancing
{
	[System.Serializable]
	public class Instance<TInstance, TInstantiable>
	{
		/// <summary>
		/// Pairs a value with the instantiable it came from; the instantiable is excluded from
		/// data-contract serialization and relinked afterwards through PrepareAfterLoad.
		/// </summary>
		public Instance (TInstance inInstance, TInstantiable inInstantiable)
		{
			instance = inInstance;
			instantiable = inInstantiable;
		}

		public Instance(TInstance inInstance)
		{
			instance = inInstance;
		}

		public TInstance instance;
		[System.Runtime.Serialization.IgnoreDataMember]
		public TInstantiable instantiable;

		/// <summary>
		/// Leaves both fields at their defaults.
		/// </summary>
		public Instance() {}
	}

	[System.Serializable]
	public class InstantiationSet<TInstance, TInstantiable>
	{
		public List<Instance<TInstance, TInstantiable>> instances = new List<Instance<TInstance, TInstantiable>>();
		public List<TInstantiable> instantiables = new List<TInstantiable>();
		public List<int> tempInstantiableIndexes;

		/// <summary>
		/// Drops the instantiable from instantiables only when no remaining instance refers to it:
		/// with A and B both linked to x, removing A keeps x, and then removing B removes x.
		/// </summary>
		public void RemoveAt (int inIndex) {
			TInstantiable removingInstantiable = instances[inIndex].instantiable;
			instances.RemoveAt (inIndex);

			bool instantiableExists = false;
			for (int i=0; i<instances.Count; i++) {
				if (object.Equals (instances [i].instantiable, removingInstantiable)) {
					instantiableExists = true;
					break;
				}
			}

			if (!instantiableExists) {
				instantiables.Remove (removingInstantiable);
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public List<TInstance> InstanceValues
		{
			get { return instances.Map(x => x.instance); }
			// Appends each value as an instance with no instantiable; existing instances are not
			// cleared.
			set { value.Map (x => AddInstance (x)); }
		}

		/// <summary>
		/// Returns one entry per instance, in instance order, holding the position of its
		/// instantiable in instantiables, or -1 when List.IndexOf finds no match.
		/// </summary>
		public List<int> CalculateInstantiableIndexes ()
		{
			List<int> indexes = new List<int> ();
			for (int i = 0; i < this.instances.Count; i++) {
				int instantiableIndex = this.instantiables.IndexOf (instances [i].instantiable);
				indexes.Add(instantiableIndex);
			}
			return indexes;
		}

		/// <summary>
		/// Call before saving so the links, which are not serialized, survive as positions.
		/// </summary>
		public void PrepareToSave() 
		{
			tempInstantiableIndexes = CalculateInstantiableIndexes ();
		}

		/// <summary>
		/// Each stored index must be a valid position in instantiables, and there must be at least
		/// as many as there are instances.
		/// </summary>
		public void PrepareAfterLoad()
		{
			if (tempInstantiableIndexes == null) return;

			for (int i=0; i<instances.Count; i++) {
				instances [i].instantiable = this.instantiables [tempInstantiableIndexes [i]];
			}
		}

		public void AddInstance (TInstance instance)
		{
			instances.Add(new Instance<TInstance, TInstantiable>(instance));
		}

		public void AddInstance (TInstance instance, TInstantiable instantiable)
		{
			instances.Add(new Instance<TInstance, TInstantiable>(instance, instantiable));
		}

		public void ReplaceInstantiable (TInstantiable oldInstantiable, TInstantiable newInstantiable)
		{
			// The new instantiable goes to the end of the list, so the positions of the other
			// instantiables can shift.
			instantiables.Remove (oldInstantiable);
			instantiables.Add (newInstantiable);
			for (int i = 0; i < instances.Count; i++) {
				if (object.Equals (instances [i].instantiable, oldInstantiable)) {
					instances [i].instantiable = newInstantiable;
				}
			}
		}
	}

	[System.Serializable]
	public class SelectableInstantationSet<TInstance, TInstantiable>
		: InstantiationSet<TInstance, TInstantiable>
	{
		/// <summary>
		/// -1 means nothing is selected; both accessors below need a valid index into instances.
		/// </summary>
		public int selectedInstanceIndex = -1;

		[System.Xml.Serialization.XmlIgnore]
		public TInstance SelectedInstance 
		{
			get { return instances [selectedInstanceIndex].instance; }
			set { instances [selectedInstanceIndex].instance = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		public TInstantiable SelectedInstantiable 
		{
			get { return instances [selectedInstanceIndex].instantiable; }
			set { instances [selectedInstanceIndex].instantiable = value; }
		}
	}
}
