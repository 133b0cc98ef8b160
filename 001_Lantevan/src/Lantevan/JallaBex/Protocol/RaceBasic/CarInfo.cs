/*
 * Describes one car as thirteen optional fields, numbered 1 to 13 on the wire: an int and a string
 * identifier, a byte list, four double lists, two int skin values, a license name and icon, an int
 * list and a short list. Each property setter raises its flag in __isset. Read assigns through
 * those setters, and Write emits only flagged fields, also testing reference fields for null.
 * Lists are read element by element into new List instances and written with an element-type
 * header plus the count. Read and Write must therefore agree on each field's ID and element type.
 */
using System;
using System.Collections.Generic;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class CarInfo : Thrift.Protocol.TBase
	{
		private int _hardware_id;
		private string _guid;
		/// <summary>
		/// Byte elements travel as the Thrift Byte type, one value per element.
		/// </summary>
		private List<byte> _levels;
		/// <summary>
		/// engineT, turboT, intakeT and gear_change are all double lists, fields 4 to 7, and are
		/// handled by identical loops in Read and Write.
		/// </summary>
		private List<double> _engineT;
		private List<double> _turboT;
		private List<double> _intakeT;
		private List<double> _gear_change;
		private int _skin_id;
		private int _skin_color;
		private string _license_name;
		private int _license_icon;
		/// <summary>
		/// colors carries I32 elements while skins carries I16 elements, so each list's C# element
		/// type has to stay matched to its wire type.
		/// </summary>
		private List<int> _colors;
		private List<short> _skins;
		/// <summary>
		/// One flag per field, raised only by the setters. Write consults these flags, not the
		/// values, to decide what to send.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				hardware_id;
			public bool
				guid;
			public bool
				levels;
			public bool
				engineT;
			public bool
				turboT;
			public bool
				intakeT;
			public bool
				gear_change;
			public bool
				skin_id;
			public bool
				skin_color;
			public bool
				license_name;
			public bool
				license_icon;
			public bool
				colors;
			public bool
				skins;
		}
		
		public CarInfo() {
		}
		
		public int hardware_id
		{
			get
			{
				return _hardware_id;
			}
			set
			{
				this.__isset.hardware_id = true;
				this._hardware_id = value;
			}
		}
		
		public string guid
		{
			get
			{
				return _guid;
			}
			set
			{
				this.__isset.guid = true;
				this._guid = value;
			}
		}
		
		/// <summary>
		/// Assigning a list stores the reference, so later changes the caller makes to that list
		/// show up in the next Write.
		/// </summary>
		public List<byte> levels
		{
			get
			{
				return _levels;
			}
			set
			{
				this.__isset.levels = true;
				this._levels = value;
			}
		}
		
		public List<double> engineT
		{
			get
			{
				return _engineT;
			}
			set
			{
				this.__isset.engineT = true;
				this._engineT = value;
			}
		}
		
		public List<double> turboT
		{
			get
			{
				return _turboT;
			}
			set
			{
				this.__isset.turboT = true;
				this._turboT = value;
			}
		}
		
		public List<double> intakeT
		{
			get
			{
				return _intakeT;
			}
			set
			{
				this.__isset.intakeT = true;
				this._intakeT = value;
			}
		}
		
		public List<double> gear_change
		{
			get
			{
				return _gear_change;
			}
			set
			{
				this.__isset.gear_change = true;
				this._gear_change = value;
			}
		}
		
		public int skin_id
		{
			get
			{
				return _skin_id;
			}
			set
			{
				this.__isset.skin_id = true;
				this._skin_id = value;
			}
		}
		
		public int skin_color
		{
			get
			{
				return _skin_color;
			}
			set
			{
				this.__isset.skin_color = true;
				this._skin_color = value;
			}
		}
		
		public string license_name
		{
			get
			{
				return _license_name;
			}
			set
			{
				this.__isset.license_name = true;
				this._license_name = value;
			}
		}
		
		public int license_icon
		{
			get
			{
				return _license_icon;
			}
			set
			{
				this.__isset.license_icon = true;
				this._license_icon = value;
			}
		}
		
		public List<int> colors
		{
			get
			{
				return _colors;
			}
			set
			{
				this.__isset.colors = true;
				this._colors = value;
			}
		}
		
		public List<short> skins
		{
			get
			{
				return _skins;
			}
			set
			{
				this.__isset.skins = true;
				this._skins = value;
			}
		}

		/// <summary>
		/// Reads fields until Stop. Each ID is accepted only with its expected wire type, otherwise
		/// its value is skipped. Unknown IDs are also skipped, so fields added later on the sending
		/// side do not break this reader.
		/// </summary>
		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			iprot.ReadStructBegin();
			while (true)
			{
				Thrift.Protocol.TField field = iprot.ReadFieldBegin();
				if (field.Type == Thrift.Protocol.TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.I32) {
							// Field 1 must arrive as I32. Any other type falls to Skip, and
							// hardware_id keeps its previous value.
							hardware_id = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.String) {
							guid = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.List) {
							{
								// A new list replaces any earlier one, so a repeated field 3 keeps
								// only its last list. A count of 0 leaves an empty, non-null list
								// with the flag raised.
								levels = new List<byte>();
								Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
								// Reads exactly the count taken from the list header. Each
								// ReadByte consumes one element, and ReadListEnd closes the list
								// before the field ends.
								for (int _i0 = 0; _i0 < _list0.Count; ++_i0)
								{
									byte _elem0;
									_elem0 = iprot.ReadByte();
									levels.Add(_elem0);
								}
								iprot.ReadListEnd();
							}
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.List) {
							{
								// Same pattern as levels, but each element is read with
								// ReadDouble. The element type in the header is not checked, only
								// the field type List.
								engineT = new List<double>();
								Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
								for (int _i1 = 0; _i1 < _list1.Count; ++_i1)
								{
									double _elem1;
									_elem1 = iprot.ReadDouble();
									engineT.Add(_elem1);
								}
								iprot.ReadListEnd();
							}
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.List) {
							{
								turboT = new List<double>();
								Thrift.Protocol.TList _list2 = iprot.ReadListBegin();
								for (int _i2 = 0; _i2 < _list2.Count; ++_i2)
								{
									double _elem2;
									_elem2 = iprot.ReadDouble();
									turboT.Add(_elem2);
								}
								iprot.ReadListEnd();
							}
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.List) {
							{
								intakeT = new List<double>();
								Thrift.Protocol.TList _list3 = iprot.ReadListBegin();
								for (int _i3 = 0; _i3 < _list3.Count; ++_i3)
								{
									double _elem3;
									_elem3 = iprot.ReadDouble();
									intakeT.Add(_elem3);
								}
								iprot.ReadListEnd();
							}
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.List) {
							{
								// gear_change is the last of the four double lists and follows the
								// same replace-then-fill steps.
								gear_change = new List<double>();
								Thrift.Protocol.TList _list4 = iprot.ReadListBegin();
								for (int _i4 = 0; _i4 < _list4.Count; ++_i4)
								{
									double _elem4;
									_elem4 = iprot.ReadDouble();
									gear_change.Add(_elem4);
								}
								iprot.ReadListEnd();
							}
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == Thrift.Protocol.TType.I32) {
							// Fields 8 and 9 are plain I32 values, set only when the type matches.
							skin_id = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == Thrift.Protocol.TType.I32) {
							skin_color = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == Thrift.Protocol.TType.String) {
							// Field 10 is a string. An empty string is still a value and raises
							// the flag.
							license_name = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == Thrift.Protocol.TType.I32) {
							license_icon = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 12:
						if (field.Type == Thrift.Protocol.TType.List) {
							{
								// colors reads each element with ReadI32, so its element type
								// differs from the double lists above.
								colors = new List<int>();
								Thrift.Protocol.TList _list5 = iprot.ReadListBegin();
								for (int _i5 = 0; _i5 < _list5.Count; ++_i5)
								{
									int _elem5;
									_elem5 = iprot.ReadI32();
									colors.Add(_elem5);
								}
								iprot.ReadListEnd();
							}
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 13:
						if (field.Type == Thrift.Protocol.TType.List) {
							{
								// skins reads 16-bit elements with ReadI16, matching the I16
								// header that Write produces.
								skins = new List<short>();
								Thrift.Protocol.TList _list6 = iprot.ReadListBegin();
								for (int _i6 = 0; _i6 < _list6.Count; ++_i6)
								{
									short _elem6;
									_elem6 = iprot.ReadI16();
									skins.Add(_elem6);
								}
								iprot.ReadListEnd();
							}
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Any ID outside 1 to 13 is skipped whole, including nested lists or structs,
					// so the stream stays aligned on the next field.
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		/// <summary>
		/// Writes flagged fields in ascending ID order, 1 to 13, then the Stop marker. One TField
		/// object is reused, and its name, type and ID are overwritten before each field.
		/// </summary>
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CarInfo");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Value-type fields are tested only by their flag, so a flagged 0 is still sent.
			if (__isset.hardware_id) {
				field.Name = "hardware_id";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(hardware_id);
				oprot.WriteFieldEnd();
			}
			// Reference fields need both a non-null value and a raised flag. A flagged null is
			// dropped rather than written.
			if (guid != null && __isset.guid) {
				field.Name = "guid";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(guid);
				oprot.WriteFieldEnd();
			}
			if (levels != null && __isset.levels) {
				field.Name = "levels";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				{
					// The header states the Byte element type and the count. For example, levels
					// holding 1, 2 and 3 yields a Byte list header with count 3, followed by three
					// single bytes.
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Byte, levels.Count));
					foreach (byte _iter7 in levels)
					{
						oprot.WriteByte(_iter7);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (engineT != null && __isset.engineT) {
				field.Name = "engineT";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				{
					// Double lists write a Double element type. engineT, turboT, intakeT and
					// gear_change each repeat this block under their own IDs 4 to 7.
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Double, engineT.Count));
					foreach (double _iter8 in engineT)
					{
						oprot.WriteDouble(_iter8);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (turboT != null && __isset.turboT) {
				field.Name = "turboT";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Double, turboT.Count));
					foreach (double _iter9 in turboT)
					{
						oprot.WriteDouble(_iter9);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (intakeT != null && __isset.intakeT) {
				field.Name = "intakeT";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Double, intakeT.Count));
					foreach (double _iter10 in intakeT)
					{
						oprot.WriteDouble(_iter10);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (gear_change != null && __isset.gear_change) {
				field.Name = "gear_change";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Double, gear_change.Count));
					foreach (double _iter11 in gear_change)
					{
						oprot.WriteDouble(_iter11);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			// skin_id, skin_color and license_icon are sent on their flags alone, like
			// hardware_id.
			if (__isset.skin_id) {
				field.Name = "skin_id";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(skin_id);
				oprot.WriteFieldEnd();
			}
			if (__isset.skin_color) {
				field.Name = "skin_color";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 9;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(skin_color);
				oprot.WriteFieldEnd();
			}
			// license_name follows the same null-and-flag rule as guid.
			if (license_name != null && __isset.license_name) {
				field.Name = "license_name";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 10;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(license_name);
				oprot.WriteFieldEnd();
			}
			if (__isset.license_icon) {
				field.Name = "license_icon";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 11;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(license_icon);
				oprot.WriteFieldEnd();
			}
			if (colors != null && __isset.colors) {
				field.Name = "colors";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 12;
				oprot.WriteFieldBegin(field);
				{
					// The header's I32 element type must match the ReadI32 calls in Read for field
					// 12.
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I32, colors.Count));
					foreach (int _iter12 in colors)
					{
						oprot.WriteI32(_iter12);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (skins != null && __isset.skins) {
				field.Name = "skins";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 13;
				oprot.WriteFieldBegin(field);
				{
					// The I16 header pairs with ReadI16 in Read. Each short goes out through
					// WriteI16.
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I16, skins.Count));
					foreach (short _iter13 in skins)
					{
						oprot.WriteI16(_iter13);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			// The Stop marker tells a reader that the struct's fields have ended. Without it, Read
			// would keep looking for more fields.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
