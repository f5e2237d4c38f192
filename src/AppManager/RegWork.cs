/*
 * Wraps Windows registry access in five static operations (create, existence check, delete, read,
 * update). Each operation picks one of five root hives from a RegistryMode value and works on a
 * subkey path relative to that hive. When the appman flag is set, every operation replaces the
 * given path with the fixed Software\AppManager key. Create and Delete first ask Exist whether the
 * target is there, so Create never overwrites and Delete only targets an entry it found. SetValue
 * changes only a value that already exists, so a new setting is made with Create and later changed
 * with SetValue. Every operation catches all exceptions: the void writers fail without any signal,
 * Exist falls back to false and GetValue to null.
 */
using Microsoft.Win32;
using System;

namespace AppManager
{
    /// <summary>
    /// Holds no state. Every member is static and opens and disposes its own RegistryKey handles on
    /// each call, so calls share nothing but the registry itself.
    /// </summary>
    public class RegWork
    {
        /// <summary>
        /// Selects the root hive; each name maps to the Registry field of the same name in every
        /// switch below. An integer cast outside these five names matches no case: Create, Delete
        /// and SetValue then do nothing, Exist returns false and GetValue returns null.
        /// </summary>
        public enum RegistryMode
        {
            ClassesRoot,
            CurrentUser,
            LocalMachine,
            Users,
            CurrentConfig
        }
        /// <summary>
        /// Adds a value or an empty subkey unless Exist already reports it. When valueName is true,
        /// value is written under name in the key at path. When it is false, a subkey called name
        /// is created beneath path and value is ignored. Existing entries are left alone, so
        /// calling Create twice with different values keeps the first one. The parameter order
        /// differs from Delete, where name comes before the appman flag.
        /// </summary>
        public static void Create(RegistryMode mode, bool valueName, bool appman, string name, object value, string path = "")
        {
            try
            {
                if(appman)
                {
                    // Overrides any path the caller passed. For example,
                    // Create(RegistryMode.CurrentUser, true, true, "Theme", "Dark",
                    // @"Software\Other") writes Theme under HKEY_CURRENT_USER\Software\AppManager,
                    // not under Software\Other.
                    path = @"Software\AppManager";
                }
                switch(mode)
                {
                    // Each case pairs a hive with a guard on valueName, so exactly one of the ten
                    // cases runs for a valid mode. Exist receives the already replaced path and
                    // the same appman flag, so both methods look at the same key.
                    case RegistryMode.ClassesRoot when valueName:
                        if(Exist(mode, true, appman, name, path) == false)
                        {
                            // CreateSubKey opens path if it exists and otherwise creates it along
                            // with any missing parent keys, so a value can be written into a path
                            // that did not exist before. SetValue infers the registry type from
                            // value's runtime type; for instance, an int becomes a DWORD and a
                            // string becomes a string value.
                            using(RegistryKey key = Registry.ClassesRoot.CreateSubKey(path))
                            {
                                key.SetValue(name, value);
                            }
                        }
                        break;
                    case RegistryMode.ClassesRoot when valueName == false:
                        if(Exist(mode, false, appman, name, path) == false)
                        {
                            // The parent path is opened or created first for the same reason, and
                            // name is then added under it as an empty subkey.
                            using(RegistryKey key = Registry.ClassesRoot.CreateSubKey(path))
                            {
                                // The key returned by this call is disposed at once; only the
                                // creation matters.
                                key.CreateSubKey(name).Dispose();
                            }
                        }
                        break;
                    case RegistryMode.CurrentUser when valueName:
                        if(Exist(mode, true, appman, name, path) == false)
                        {
                            using(RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
                            {
                                key.SetValue(name, value);
                            }
                        }
                        break;
                    case RegistryMode.CurrentUser when valueName == false:
                        if(Exist(mode, false, appman, name, path) == false)
                        {
                            using(RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
                            {
                                key.CreateSubKey(name).Dispose();
                            }
                        }
                        break;
                    case RegistryMode.LocalMachine when valueName:
                        if(Exist(mode, true, appman, name, path) == false)
                        {
                            // Creating keys under LocalMachine usually needs an elevated process.
                            // A refusal throws, and the empty catch at the end hides it, so the
                            // caller cannot tell that nothing was written. The same holds for the
                            // writable opens in Delete and SetValue.
                            using(RegistryKey key = Registry.LocalMachine.CreateSubKey(path))
                            {
                                key.SetValue(name, value);
                            }
                        }
                        break;
                    case RegistryMode.LocalMachine when valueName == false:
                        if(Exist(mode, false, appman, name, path) == false)
                        {
                            using(RegistryKey key = Registry.LocalMachine.CreateSubKey(path))
                            {
                                key.CreateSubKey(name).Dispose();
                            }
                        }
                        break;
                    case RegistryMode.Users when valueName:
                        if(Exist(mode, true, appman, name, path) == false)
                        {
                            // Paths here are relative to the root of HKEY_USERS, so they start
                            // with the name of one of the subkeys held there.
                            using(RegistryKey key = Registry.Users.CreateSubKey(path))
                            {
                                key.SetValue(name, value);
                            }
                        }
                        break;
                    case RegistryMode.Users when valueName == false:
                        if(Exist(mode, false, appman, name, path) == false)
                        {
                            using(RegistryKey key = Registry.Users.CreateSubKey(path))
                            {
                                key.CreateSubKey(name).Dispose();
                            }
                        }
                        break;
                    case RegistryMode.CurrentConfig when valueName:
                        if(Exist(mode, true, appman, name, path) == false)
                        {
                            using(RegistryKey key = Registry.CurrentConfig.CreateSubKey(path))
                            {
                                key.SetValue(name, value);
                            }
                        }
                        break;
                    case RegistryMode.CurrentConfig when valueName == false:
                        if(Exist(mode, false, appman, name, path) == false)
                        {
                            using(RegistryKey key = Registry.CurrentConfig.CreateSubKey(path))
                            {
                                key.CreateSubKey(name).Dispose();
                            }
                        }
                        break;
                }
            }
            catch(Exception)
            {
                
            }
        }
        /// <summary>
        /// Returns true only when the key at path exists and directly contains a value (value true)
        /// or an immediate subkey (value false) whose name equals name. It gets the answer by
        /// listing all names in the key and scanning them. It returns false for a missing key, a
        /// key with no entries, no match, an unknown mode or any exception.
        /// </summary>
        public static bool Exist(RegistryMode mode, bool value, bool appman, string name, string path = "")
        {
            try
            {
                // vle records the matched name for the value branch and key does the same for the
                // subkey branch; only one of them is used per call.
                string vle = null;
                string key = null;
                
                if(appman)
                {
                    // Same override as in Create. Create and Delete pass in a path they have
                    // already replaced, so applying it again changes nothing.
                    path = @"Software\AppManager";
                }
                
                if(value)
                {
                    switch(mode)
                    {
                        case RegistryMode.ClassesRoot:
                            // OpenSubKey with a single argument opens the key read-only, so this
                            // check needs no write rights, even under LocalMachine.
                            using(RegistryKey regEditor = Registry.ClassesRoot.OpenSubKey(path))
                            {
                                // When path does not exist, OpenSubKey returns null and the ?.
                                // yields a null array. Reading its Length then throws
                                // NullReferenceException, which the catch at the end turns into
                                // false. A key with no values returns false at once.
                                string[] _values = regEditor?.GetValueNames();
                                if(_values.Length == 0)
                                {
                                    return false;
                                }
                                else
                                {
                                    // The match uses string ==, which is exact and case-sensitive,
                                    // so name "theme" does not match a stored "Theme". For
                                    // example, with values "Theme" and "Size" stored and name
                                    // "Size", the loop stops at the second entry, vle becomes
                                    // "Size", and the test below yields true.
                                    foreach(string _value in _values)
                                    {
                                        if(_value == name)
                                        {
                                            vle = name;
                                            break;
                                        }
                                    }
                                    // vle stays null unless a match was found. An empty name,
                                    // which addresses the default value, counts as present only
                                    // when the key holds a default value.
                                    if((vle == "" && name != "") || vle == null)
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        return true;
                                    }
                                }
                            }
                        case RegistryMode.CurrentUser:
                            using(RegistryKey regEditor = Registry.CurrentUser.OpenSubKey(path))
                            {
                                string[] _values = regEditor?.GetValueNames();
                                if(_values.Length == 0)
                                {
                                    return false;
                                }
                                else
                                {
                                    foreach(string _value in _values)
                                    {
                                        if(_value == name)
                                        {
                                            vle = name;
                                            break;
                                        }
                                    }
                                    if((vle == "" && name != "") || vle == null)
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        return true;
                                    }
                                }
                            }
                        case RegistryMode.LocalMachine:
                            using(RegistryKey regEditor = Registry.LocalMachine.OpenSubKey(path))
                            {
                                string[] _values = regEditor?.GetValueNames();
                                if(_values.Length == 0)
                                {
                                    return false;
                                }
                                else
                                {
                                    foreach(string _value in _values)
                                    {
                                        if(_value == name)
                                        {
                                            vle = name;
                                            break;
                                        }
                                    }
                                    if((vle == "" && name != "") || vle == null)
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        return true;
                                    }
                                }
                            }
                        case RegistryMode.Users:
                            using(RegistryKey regEditor = Registry.Users.OpenSubKey(path))
                            {
                                string[] _values = regEditor?.GetValueNames();
                                if(_values.Length == 0)
                                {
                                    return false;
                                }
                                else
                                {
                                    foreach(string _value in _values)
                                    {
                                        if(_value == name)
                                        {
                                            vle = name;
                                            break;
                                        }
                                    }
                                    if((vle == "" && name != "") || vle == null)
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        return true;
                                    }
                                }
                            }
                        case RegistryMode.CurrentConfig:
                            using(RegistryKey regEditor = Registry.CurrentConfig.OpenSubKey(path))
                            {
                                string[] _values = regEditor?.GetValueNames();
                                if(_values.Length == 0)
                                {
                                    return false;
                                }
                                else
                                {
                                    foreach(string _value in _values)
                                    {
                                        if(_value == name)
                                        {
                                            vle = name;
                                            break;
                                        }
                                    }
                                    if((vle == "" && name != "") || vle == null)
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        return true;
                                    }
                                }
                            }
                        // Reached only for a mode value outside the five enum names.
                        default:
                            return false;
                    }
                }
                else
                {
                    // Mirrors the value branch but lists immediate subkey names only. A nested
                    // name such as "A\B" never matches, because a listed name holds no backslash;
                    // pass "A" as part of path and "B" as name instead.
                    switch(mode)
                    {
                        case RegistryMode.ClassesRoot:
                            using(RegistryKey regEditor = Registry.ClassesRoot.OpenSubKey(path))
                            {
                                // A missing path again throws on Length and yields false, and a
                                // key with no subkeys returns false at once.
                                string[] _keys = regEditor?.GetSubKeyNames();
                                if(_keys.Length == 0)
                                {
                                    return false;
                                }
                                else
                                {
                                    // With subkeys "Plugins" and "Cache" and name "Cache", the
                                    // loop sets key to "Cache" on the second pass, and the method
                                    // returns true.
                                    foreach(string _key in _keys)
                                    {
                                        if(_key == name)
                                        {
                                            key = name;
                                            break;
                                        }
                                    }
                                    // As in the value branch, key stays null unless a match was
                                    // found.
                                    if((key == "" && name != "") || key == null)
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        return true;
                                    }
                                }
                            }
                        case RegistryMode.CurrentUser:
                            using(RegistryKey regEditor = Registry.CurrentUser.OpenSubKey(path))
                            {
                                string[] _keys = regEditor?.GetSubKeyNames();
                                if(_keys.Length == 0)
                                {
                                    return false;
                                }
                                else
                                {
                                    foreach(string _key in _keys)
                                    {
                                        if(_key == name)
                                        {
                                            key = name;
                                            break;
                                        }
                                    }
                                    if((key == "" && name != "") || key == null)
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        return true;
                                    }
                                }
                            }
                        case RegistryMode.LocalMachine:
                            using(RegistryKey regEditor = Registry.LocalMachine.OpenSubKey(path))
                            {
                                string[] _keys = regEditor?.GetSubKeyNames();
                                if(_keys.Length == 0)
                                {
                                    return false;
                                }
                                else
                                {
                                    foreach(string _key in _keys)
                                    {
                                        if(_key == name)
                                        {
                                            key = name;
                                            break;
                                        }
                                    }
                                    if((key == "" && name != "") || key == null)
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        return true;
                                    }
                                }
                            }
                        case RegistryMode.Users:
                            using(RegistryKey regEditor = Registry.Users.OpenSubKey(path))
                            {
                                string[] _keys = regEditor?.GetSubKeyNames();
                                if(_keys.Length == 0)
                                {
                                    return false;
                                }
                                else
                                {
                                    foreach(string _key in _keys)
                                    {
                                        if(_key == name)
                                        {
                                            key = name;
                                            break;
                                        }
                                    }
                                    if((key == "" && name != "") || key == null)
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        return true;
                                    }
                                }
                            }
                        case RegistryMode.CurrentConfig:
                            using(RegistryKey regEditor = Registry.CurrentConfig.OpenSubKey(path))
                            {
                                string[] _keys = regEditor?.GetSubKeyNames();
                                if(_keys.Length == 0)
                                {
                                    return false;
                                }
                                else
                                {
                                    foreach(string _key in _keys)
                                    {
                                        if(_key == name)
                                        {
                                            key = name;
                                            break;
                                        }
                                    }
                                    if((key == "" && name != "") || key == null)
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        return true;
                                    }
                                }
                            }
                        default:
                            return false;
                    }
                }
            }
            catch(Exception)
            {
                // Every exception, such as an access refusal while opening or the Length read on a
                // missing key, is reported as "not present", so callers cannot tell absence from
                // an error.
                return false;
            }
        }
        /// <summary>
        /// Removes a value or a subkey from the key at path, but only after Exist confirms it is
        /// there, so deleting something missing does nothing. For a subkey, tree chooses how it
        /// goes: true removes it together with all nested subkeys, while false removes it only when
        /// it has none. tree is ignored for values.
        /// </summary>
        public static void Delete(RegistryMode mode, bool valueName, string name, bool tree, bool appman, string path = "")
        {
            try
            {
                if(appman)
                {
                    path = @"Software\AppManager";
                }
                switch(mode)
                {
                    case RegistryMode.ClassesRoot when valueName:
                        if(Exist(mode, true, appman, name, path))
                        {
                            // Passing true opens the parent key writable, which the delete calls
                            // need; a read-only handle would make them throw.
                            using(RegistryKey key = Registry.ClassesRoot.OpenSubKey(path, true))
                            {
                                key.DeleteValue(name);
                            }
                        }
                        break;
                    case RegistryMode.ClassesRoot when valueName == false:
                        // When tree is false and the subkey has children of its own, DeleteSubKey
                        // throws InvalidOperationException. The empty catch swallows it and the
                        // subkey stays in place.
                        if(Exist(mode, false, appman, name, path))
                        {
                            using(RegistryKey key = Registry.ClassesRoot.OpenSubKey(path, true))
                            {
                                if(tree)
                                {
                                    key.DeleteSubKeyTree(name);
                                }
                                else
                                {
                                    key.DeleteSubKey(name);
                                }
                            }
                        }
                        break;
                    case RegistryMode.CurrentUser when valueName:
                        if(Exist(mode, true, appman, name, path))
                        {
                            using(RegistryKey key = Registry.CurrentUser.OpenSubKey(path, true))
                            {
                                key.DeleteValue(name);
                            }
                        }
                        break;
                    case RegistryMode.CurrentUser when valueName == false:
                        if(Exist(mode, false, appman, name, path))
                        {
                            using(RegistryKey key = Registry.CurrentUser.OpenSubKey(path, true))
                            {
                                if(tree)
                                {
                                    key.DeleteSubKeyTree(name);
                                }
                                else
                                {
                                    key.DeleteSubKey(name);
                                }
                            }
                        }
                        break;
                    case RegistryMode.LocalMachine when valueName:
                        if(Exist(mode, true, appman, name, path))
                        {
                            // Exist ran with its own read-only handle, so the entry could in
                            // principle vanish before this writable open. DeleteValue or
                            // DeleteSubKey would then throw, and the exception ends up in the same
                            // empty catch.
                            using(RegistryKey key = Registry.LocalMachine.OpenSubKey(path, true))
                            {
                                key.DeleteValue(name);
                            }
                        }
                        break;
                    case RegistryMode.LocalMachine when valueName == false:
                        if(Exist(mode, false, appman, name, path))
                        {
                            using(RegistryKey key = Registry.LocalMachine.OpenSubKey(path, true))
                            {
                                if(tree)
                                {
                                    key.DeleteSubKeyTree(name);
                                }
                                else
                                {
                                    key.DeleteSubKey(name);
                                }
                            }
                        }
                        break;
                    case RegistryMode.Users when valueName:
                        if(Exist(mode, true, appman, name, path))
                        {
                            using(RegistryKey key = Registry.Users.OpenSubKey(path, true))
                            {
                                key.DeleteValue(name);
                            }
                        }
                        break;
                    case RegistryMode.Users when valueName == false:
                        if(Exist(mode, false, appman, name, path))
                        {
                            using(RegistryKey key = Registry.Users.OpenSubKey(path, true))
                            {
                                if(tree)
                                {
                                    key.DeleteSubKeyTree(name);
                                }
                                else
                                {
                                    key.DeleteSubKey(name);
                                }
                            }
                        }
                        break;
                    case RegistryMode.CurrentConfig when valueName:
                        if(Exist(mode, true, appman, name, path))
                        {
                            using(RegistryKey key = Registry.CurrentConfig.OpenSubKey(path, true))
                            {
                                key.DeleteValue(name);
                            }
                        }
                        break;
                    case RegistryMode.CurrentConfig when valueName == false:
                        if(Exist(mode, false, appman, name, path))
                        {
                            using(RegistryKey key = Registry.CurrentConfig.OpenSubKey(path, true))
                            {
                                if(tree)
                                {
                                    key.DeleteSubKeyTree(name);
                                }
                                else
                                {
                                    key.DeleteSubKey(name);
                                }
                            }
                        }
                        break;
                }
            }
            catch(Exception)
            {
                
            }
        }
        /// <summary>
        /// Returns the raw stored object, or null when the key or value is missing, the mode is
        /// unknown or any exception occurs. The runtime type follows the registry type, for example
        /// an int for a DWORD and a string for a string value, so callers cast or convert the
        /// result themselves. Passing name "" reads the key's default value.
        /// </summary>
        public static object GetValue(RegistryMode mode, string name, bool appman, string path="")
        {
            try
            {
                if(appman)
                {
                    path = @"Software\AppManager";
                }
                switch(mode)
                {
                    case RegistryMode.ClassesRoot:
                        using(RegistryKey regEditor = Registry.ClassesRoot.OpenSubKey(path))
                        {
                            // The ?. returns null for a missing path without throwing, and
                            // RegistryKey.GetValue returns null when name is absent, so the caller
                            // sees both cases the same way. The using block disposes the key after
                            // the result has been read.
                            return regEditor?.GetValue(name);
                        }
                    case RegistryMode.CurrentUser:
                        using(RegistryKey regEditor = Registry.CurrentUser.OpenSubKey(path))
                        {
                            return regEditor?.GetValue(name);
                        }
                    case RegistryMode.LocalMachine:
                        using(RegistryKey regEditor = Registry.LocalMachine.OpenSubKey(path))
                        {
                            return regEditor?.GetValue(name);
                        }
                    case RegistryMode.Users:
                        using(RegistryKey regEditor = Registry.Users.OpenSubKey(path))
                        {
                            return regEditor?.GetValue(name);
                        }
                    case RegistryMode.CurrentConfig:
                        using(RegistryKey regEditor = Registry.CurrentConfig.OpenSubKey(path))
                        {
                            return regEditor?.GetValue(name);
                        }
                    default:
                        return null;
                }
            }
            catch(Exception)
            {
                // Any exception, such as a refused open, also comes back as null, which looks the
                // same as a missing value.
                return null;
            }
        }        
        /// <summary>
        /// Changes an existing value in the key at path, writing only when the stored value's text
        /// differs from value's text. Because value is dynamic, the calls on it and the SetValue
        /// call below are bound at run time from value's actual type. A missing key or value, a
        /// null value or an access refusal throws and is swallowed, so nothing is written and the
        /// caller is not told.
        /// </summary>
        public static void SetValue(RegistryMode mode, string name, dynamic value, bool appman, string path = "")
        {
            try
            {
                if(appman)
                {
                    path = @"Software\AppManager";
                }
                switch(mode)
                {
                    case RegistryMode.ClassesRoot:
                        // Passing true opens the key writable. When path is missing, reg is null
                        // and the next line throws before anything is written.
                        using(RegistryKey reg = Registry.ClassesRoot.OpenSubKey(path, true))
                        {
                            // When the value is absent, GetValue returns null and ToString throws,
                            // so a missing value is never created here. The write is skipped when
                            // the stored text already equals value's text, which avoids rewriting
                            // an unchanged setting.
                            if(reg.GetValue(name).ToString() != value.ToString())
                            {
                                // Because the comparison is by text, a stored DWORD 5 and a value
                                // of the string "5" both read as "5", so the write is skipped and
                                // the stored type stays DWORD. Passing the string "6" over that
                                // DWORD differs, so it is written and the value becomes a string
                                // value.
                                reg.SetValue(name, value);
                            }
                        }
                        break;
                    case RegistryMode.CurrentUser:
                        using(RegistryKey reg = Registry.CurrentUser.OpenSubKey(path, true))
                        {
                            if(reg.GetValue(name).ToString() != value.ToString())
                            {
                                reg.SetValue(name, value);
                            }
                        }
                        break;
                    case RegistryMode.LocalMachine:
                        using(RegistryKey reg = Registry.LocalMachine.OpenSubKey(path, true))
                        {
                            if(reg.GetValue(name).ToString() != value.ToString())
                            {
                                reg.SetValue(name, value);
                            }
                        }
                        break;
                    case RegistryMode.Users:
                        using(RegistryKey reg = Registry.Users.OpenSubKey(path, true))
                        {
                            // Under Users, as elsewhere, each call reads the current value once
                            // and writes at most once.
                            if(reg.GetValue(name).ToString() != value.ToString())
                            {
                                reg.SetValue(name, value);
                            }
                        }
                        break;
                    case RegistryMode.CurrentConfig:
                        using(RegistryKey reg = Registry.CurrentConfig.OpenSubKey(path, true))
                        {
                            if(reg.GetValue(name).ToString() != value.ToString())
                            {
                                reg.SetValue(name, value);
                            }
                        }
                        break;
                }
            }
            catch(Exception)
            {
                
            }
        }
    }
}
