// A small stand-in for the outside Unity library JSONObject, written from this game's callers
// (JSONController). Parsing is handed on to System.Text.Json; printing is done here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

public class JSONObject {
	public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

	// values of an array or an object (in key order), and the keys of an object
	public List<JSONObject> list = new List<JSONObject>();
	public List<string> keys = new List<string>();

	Type type;
	string str = "";
	double n;
	public bool b;

	public JSONObject(Type t) {
		type = t;
	}

	// parses a JSON text into the tree
	public JSONObject(string json) {
		using (JsonDocument doc = JsonDocument.Parse(json)) read(doc.RootElement);
	}

	void read(JsonElement e) {
		switch (e.ValueKind) {
		case JsonValueKind.String: type = Type.STRING; str = e.GetString(); break;
		case JsonValueKind.Number: type = Type.NUMBER; n = e.GetDouble(); break;
		case JsonValueKind.True: type = Type.BOOL; b = true; break;
		case JsonValueKind.False: type = Type.BOOL; b = false; break;
		case JsonValueKind.Object:
			type = Type.OBJECT;
			foreach (JsonProperty p in e.EnumerateObject()) {
				keys.Add(p.Name);
				list.Add(child(p.Value));
			}
			break;
		case JsonValueKind.Array:
			type = Type.ARRAY;
			foreach (JsonElement v in e.EnumerateArray()) list.Add(child(v));
			break;
		default: type = Type.NULL; break;
		}
	}

	static JSONObject child(JsonElement e) {
		JSONObject o = new JSONObject(Type.NULL);
		o.read(e);
		return o;
	}

	static JSONObject number(double d) {
		JSONObject o = new JSONObject(Type.NUMBER);
		o.n = d;
		return o;
	}

	static JSONObject boolean(bool v) {
		JSONObject o = new JSONObject(Type.BOOL);
		o.b = v;
		return o;
	}

	public JSONObject this[int index] {
		get { return list[index]; }
	}

	public bool HasField(string name) {
		return keys.Contains(name);
	}

	// null when there is no such field
	public JSONObject GetField(string name) {
		int i = keys.IndexOf(name);
		return i < 0 ? null : list[i];
	}

	// adding a field makes this an (empty) object first when it is not one
	public void AddField(string name, JSONObject obj) {
		if (type != Type.OBJECT) {
			type = Type.OBJECT;
			list.Clear();
			keys.Clear();
		}
		keys.Add(name);
		list.Add(obj);
	}
	public void AddField(string name, int val) { AddField(name, number(val)); }
	public void AddField(string name, bool val) { AddField(name, boolean(val)); }

	// replaces the field's value (adds the field when missing)
	public void SetField(string name, JSONObject obj) {
		int i = keys.IndexOf(name);
		if (i < 0) AddField(name, obj);
		else list[i] = obj;
	}
	public void SetField(string name, int val) { SetField(name, number(val)); }
	public void SetField(string name, bool val) { SetField(name, boolean(val)); }

	public void RemoveField(string name) {
		int i = keys.IndexOf(name);
		if (i < 0) return;
		keys.RemoveAt(i);
		list.RemoveAt(i);
	}

	// array elements
	public void Add(int val) { list.Add(number(val)); }
	// kept as the float's shortest text, so 0.1f prints "0.1"
	public void Add(float val) { list.Add(number(double.Parse(val.ToString("R", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture))); }

	public string Print(bool pretty = false) {
		StringBuilder sb = new StringBuilder();
		print(sb, pretty, 0);
		return sb.ToString();
	}

	public override string ToString() {
		return Print(false);
	}

	static string quote(string s) {
		return "\"" + JsonEncodedText.Encode(s ?? "", JavaScriptEncoder.UnsafeRelaxedJsonEscaping).ToString() + "\"";
	}

	void print(StringBuilder sb, bool pretty, int depth) {
		switch (type) {
		case Type.STRING: sb.Append(quote(str)); break;
		case Type.BOOL: sb.Append(b ? "true" : "false"); break;
		case Type.NULL: sb.Append("null"); break;
		case Type.NUMBER:
			// whole numbers without a decimal point ("30"), others round-trippable
			if (n == Math.Floor(n) && Math.Abs(n) < 1e15) sb.Append(((long)n).ToString(CultureInfo.InvariantCulture));
			else sb.Append(n.ToString("R", CultureInfo.InvariantCulture));
			break;
		default:
			bool obj = type == Type.OBJECT;
			sb.Append(obj ? '{' : '[');
			for (int i = 0; i < list.Count; i++) {
				if (i > 0) sb.Append(',');
				if (pretty) sb.Append('\n').Append('\t', depth + 1);
				if (obj) sb.Append(quote(keys[i])).Append(pretty ? ": " : ":");
				list[i].print(sb, pretty, depth + 1);
			}
			if (pretty && list.Count > 0) sb.Append('\n').Append('\t', depth);
			sb.Append(obj ? '}' : ']');
			break;
		}
	}
}
