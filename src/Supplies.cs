using UnityEngine;
using System;
using System.Xml;
using System.Xml.Serialization;

[System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class SuppliesDataList {
	
	private SuppliesDataListSuppliesData[] suppliesDataField;
	
	/// <remarks/>
	[System.Xml.Serialization.XmlElementAttribute("SuppliesData", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
	public SuppliesDataListSuppliesData[] SuppliesData {
		get {
			return this.suppliesDataField;
		}
		set {
			this.suppliesDataField = value;
		}
	}

	public string GetInfo(int id){
		return SuppliesData[id-1].description;
	}

	public string GetName(int id){
		return SuppliesData[id-1].name;
	}

	public int GetPrice1(int id){
		return int.Parse(SuppliesData[id-1].singleprice);
	}

	public int GetPrice2(int id){
		return int.Parse(SuppliesData[id-1].tripleprice);
	}

	public int GetPrice3(int id){
		return int.Parse(SuppliesData[id-1].tenprice);
	}
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
public class SuppliesDataListSuppliesData {
	
	private string idField;
	
	private string nameField;
	
	private string descriptionField;
	
	private string singlePriceTypeField;

	private string singlepriceField;
	
	private string triplePriceTypeField;
	
	private string triplepriceField;
	
	private string tenPriceTypeField;
	
	private string tenpriceField;
	
	private string artIDField;
	
	private string remarkField;
	
	/// <remarks/>
	[System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
	public string artID {
		get {
			return this.artIDField;
		}
		set {
			this.artIDField = value;
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlAttributeAttribute()]
	public string description {
		get {
			return this.descriptionField;
		}
		set {
			this.descriptionField = value;
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
	public string id {
		get {
			return this.idField;
		}
		set {
			this.idField = value;
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlAttributeAttribute()]
	public string name {
		get {
			return this.nameField;
		}
		set {
			this.nameField = value;
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlAttributeAttribute()]
	public string remark {
		get {
			return this.remarkField;
		}
		set {
			this.remarkField = value;
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
	public string singleprice {
		get {
			return this.singlepriceField;
		}
		set {
			this.singlepriceField = value;
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
	public string singlePriceType {
		get {
			return this.singlePriceTypeField;
		}
		set {
			this.singlePriceTypeField = value;
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
	public string tenprice{
		get {
			return this.tenpriceField;
		}
		set {
			this.tenpriceField = value;
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
	public string tenPriceType {
		get {
			return this.tenPriceTypeField;
		}
		set {
			this.tenPriceTypeField = value;
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
	public string tripleprice {
		get {
			return this.triplepriceField;
		}
		set {
			this.triplepriceField = value;
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
	public string triplePriceType {
		get {
			return this.triplePriceTypeField;
		}
		set {
			this.triplePriceTypeField = value;
		}
	}
}
