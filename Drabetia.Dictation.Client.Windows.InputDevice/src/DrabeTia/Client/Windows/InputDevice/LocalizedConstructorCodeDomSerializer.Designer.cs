namespace DrabeTia.Client.Windows.InputDevice {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.CodeDom;
    using System.Resources;
    using System.Reflection;

    internal class LocalizedConstructorCodeDomSerializer : CodeDomSerializer {
        public override object Deserialize(IDesignerSerializationManager manager, object codeObject) {
            return base.Deserialize(manager, codeObject);
        }

        public override object Serialize(IDesignerSerializationManager manager, object value) {
            CodeDomSerializer baseSerializer = (CodeDomSerializer)manager.GetSerializer(value.GetType().BaseType, typeof(CodeDomSerializer));
            object codeObject = baseSerializer.Serialize(manager, value);
            if (codeObject is CodeStatementCollection) {
                CodeStatementCollection cs = (CodeStatementCollection)codeObject;
                foreach (CodeStatement st in cs) {
                    CodeVariableDeclarationStatement decl = st as CodeVariableDeclarationStatement;
                    CodeAssignStatement assign = st as CodeAssignStatement;
                    if (decl == null && assign != null) {
                        CodeObjectCreateExpression create = assign.Right as CodeObjectCreateExpression;
                        if (create != null) {
                            ConstructorInfo ci = FindParameterDeclaration(create, null, value);
                            if (ci != null) {
                                for (int i = 0; i < ci.GetParameters().Length; i++) {
                                    ParameterInfo parameter = ci.GetParameters()[i];
                                    if (parameter.GetCustomAttributes(typeof(LocalizableAttribute), true).Length > 0) {
                                        TypeConverterAttribute attr = (TypeConverterAttribute)Attribute.GetCustomAttribute(ci.DeclaringType, typeof(TypeConverterAttribute));
                                        string name = "[Parameter" + i + "]";
                                        TypeConverter tc = (TypeConverter)Activator.CreateInstance(Type.GetType(attr.ConverterTypeName));
                                        if (tc != null) {
                                            InstanceDescriptor ds = (InstanceDescriptor)tc.ConvertTo(value, typeof(InstanceDescriptor));
                                            name = (ds.MemberInfo as ConstructorInfo).GetParameters()[i].Name;
                                        }
                                        CodeMethodInvokeExpression mi = new CodeMethodInvokeExpression(
                                            new CodeVariableReferenceExpression("resources"),
                                            "GetString",
                                            new CodeExpression[] {
						    new CodePrimitiveExpression(((Component)value).Site.Name + "." + name)
					    });
                                        create.Parameters[i] = mi;

                                        IResourceService service = (value as Component).Site.GetService(typeof(IResourceService)) as IResourceService;
                                        IResourceWriter writer = service.GetResourceWriter(System.Globalization.CultureInfo.InvariantCulture);
                                        writer.AddResource((value as Component).Site.Name + "." + name, (value as DeviceButton).DisplayName);
                                        writer.Generate();
                                        writer.Close();
                                    }
                                }
                                return codeObject;
                            }
                        }
                    }
                }
            }
            return codeObject;
        }

        private ConstructorInfo FindParameterDeclaration(CodeObjectCreateExpression create, CodeExpression parameter, object instance) {
            List<ConstructorInfo> ctrs = new List<ConstructorInfo>(instance.GetType().GetConstructors());
            return ctrs.Find(delegate(ConstructorInfo constructor) {
                return constructor.GetParameters().Length == create.Parameters.Count;
            });
        }
    }
}
